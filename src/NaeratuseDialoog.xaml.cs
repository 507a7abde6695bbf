/*
 * Child window that holds the face to edit in naeratus and closes with DialogResult true from OK
 * or false from Cancel.
 */
using System.Windows;
using System.Windows.Controls;

namespace Joonistused
{
    public partial class NaeratuseDialoog : ChildWindow
    {
        /// <summary>
        /// Filled in by the caller before Show and read back when the window closes.
        /// </summary>
        public Naeratus naeratus;

        public NaeratuseDialoog()
        {
            InitializeComponent();
        }

        private void OKButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = true;
        }

        private void CancelButton_Click(object sender, RoutedEventArgs e)
        {
            this.DialogResult = false;
        }
    }
}

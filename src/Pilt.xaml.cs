using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Joonistused
{
    public partial class Pilt : UserControl
    {
        public Pilt()
        {
            InitializeComponent();
        }
        // tähendab: kui suurus muutub, siis pildi suurust samal määral kohandada
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // The image follows the control's set Width and Height, so it stretches with the
            // dragged size.
            image1.Width = Width;
            image1.Height = Height;
        }
    }
}

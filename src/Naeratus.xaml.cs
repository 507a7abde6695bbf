/*
 * Draws a face whose head, two eyes and mouth scale with the control: every size change recomputes
 * them as fractions of Width and Height.
 */
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Media.Animation;

namespace Joonistused
{
    public partial class Naeratus : UserControl
    {
        public Naeratus()
        {
            InitializeComponent();
        }

        // Määratleme kujundide läbimõõduD
        private void UserControl_SizeChanged(object sender, SizeChangedEventArgs e)
        {
            // For a 90 by 60 face, the eyes are 9 by 6 at (30,20) and (60,20), and the mouth is 30
            // by 6 at (30,40).
            pea.Width = Width;
            pea.Height = Height;

            silm1.Width = Width / 10;
            silm1.Height = Height / 10;
            Canvas.SetLeft(silm1, Width / 3);
            Canvas.SetTop(silm1, Height / 3);

            silm2.Width = Width / 10;
            silm2.Height = Height / 10;
            Canvas.SetLeft(silm2, Width * 2 / 3);
            Canvas.SetTop(silm2, Height / 3);

            suu.Width = Width / 3;
            suu.Height = Height / 10;
            Canvas.SetLeft(suu, Width / 3);
            Canvas.SetTop(suu, Height * 2 / 3);


        }
    }
}

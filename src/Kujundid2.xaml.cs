/*
 * Lets the user draw, delete, recolour and drag shapes on the canvas juur, with tegevusevalik
 * choosing the action (0 delete, 1 recolour, 2 move, 3 draw) and comboBox1 the shape (0 rectangle,
 * 1 ellipse, 2 line). In draw mode a press creates the shape at the pointer, then each mouse move
 * and the release resize it through paigutaKujund, and the release clears kujund and valitud to
 * end the gesture. Clicks on a drawn shape go to kujund_MouseLeftButtonDown, which acts by mode,
 * and in move mode juur_MouseMove then drags valitud.
 */
using System;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Ink;
using System.Windows.Input;
using System.Windows.Media;
using System.Windows.Media.Animation;
using System.Windows.Shapes;

namespace Joonistused
{
    public partial class Kujundid2 : UserControl
    {

        /// <summary>
        /// algkoht is the press point and loppkoht the latest pointer point, both relative to juur;
        /// kohtkujundis is the grab point inside the shape being moved.
        /// </summary>
        Point algkoht, loppkoht, kohtkujundis;
        /// <summary>
        /// kujund is the shape being drawn and valitud the shape being dragged; mouse up resets
        /// both to null.
        /// </summary>
        Shape kujund=null,valitud=null;

        public Kujundid2()
        {
            InitializeComponent();
        }

        // Asetame kujundi õigesse kohta
        void paigutaKujund()
        {
            // The box spanned by the two points works for a drag in any direction: press (30,80)
            // and pointer (100,20) give left 30, top 20, width 70, height 60.
            double x = Math.Min(algkoht.X, loppkoht.X);
            double y = Math.Min(algkoht.Y, loppkoht.Y);
            double xx = Math.Max(algkoht.X, loppkoht.X);
            double yy = Math.Max(algkoht.Y, loppkoht.Y);

            // Null between gestures, so mouse moves with no drawing in progress change nothing.
            if (kujund != null) {
                // A line keeps its start point and only its end follows the pointer.
                if(kujund is Line) {
                    Line kuju=kujund as Line;
                    kuju.X2 = loppkoht.X;
                    kuju.Y2 = loppkoht.Y;
                } else {
                    Canvas.SetLeft(kujund, x);
                    Canvas.SetTop(kujund, y);
                    kujund.Width = xx - x;
                    kujund.Height = yy - y;
                }
            }


        }

        void juur_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {

            if (tegevusevalik.SelectedIndex == 3) {

                algkoht = e.GetPosition(juur);

                // A line is built from its end points, so it needs no Canvas position, and it gets
                // a stroke because a line has no fill to show.
                if (comboBox1.SelectedIndex == 2) {
                    Line joon = new Line();
                    joon.X1 = algkoht.X;
                    joon.Y1 = algkoht.Y;
                    joon.X2 = algkoht.X;
                    joon.Y2 = algkoht.Y;
                    joon.Stroke = new SolidColorBrush(Colors.Red);
                    kujund = joon;
                }
                else {

                    if (comboBox1.SelectedIndex == 0) {
                        kujund = new Rectangle();
                    }

                    if (comboBox1.SelectedIndex == 1) {
                        kujund = new Ellipse();
                    }

                    kujund.Fill = new SolidColorBrush(Colors.Red);

                    Canvas.SetLeft(kujund, algkoht.X);
                    Canvas.SetTop(kujund, algkoht.Y);
                }

                juur.Children.Add(kujund);

                // Hooking the shape here is what lets later clicks on it delete, recolour or move
                // it.
                kujund.MouseLeftButtonDown += kujund_MouseLeftButtonDown;

            }
        }

        private void kujund_MouseLeftButtonDown(object sender, MouseButtonEventArgs e) {

            valitud = sender as Shape;

            if (tegevusevalik.SelectedIndex == 0) {
                juur.Children.Remove(valitud);
            }

            else if (tegevusevalik.SelectedIndex == 1) {
                valitud.Fill = new SolidColorBrush(Colors.Green);
                valitud.Stroke=new SolidColorBrush(Colors.Yellow);
                // Cleared at once so the mouse moves that follow do not drag the recoloured shape.
                valitud = null;
            }

            else if (tegevusevalik.SelectedIndex == 2) {
                // For a grab at (5,8) inside the shape with the pointer at (120,50),
                // juur_MouseMove puts the shape at left 115, top 42, keeping the grab point under
                // the cursor.
                kohtkujundis = e.GetPosition(valitud);
            }
        }

        void juur_MouseLeftButtonUp(object sender, MouseButtonEventArgs e) {
            loppkoht = e.GetPosition(juur);
            paigutaKujund();
            kujund = null;
            valitud = null;
        }

        void juur_MouseMove(object sender, MouseEventArgs e) {
            loppkoht = e.GetPosition(juur);
            paigutaKujund();
            if (valitud != null) {
                Canvas.SetLeft(valitud, loppkoht.X - kohtkujundis.X);
                Canvas.SetTop(valitud, loppkoht.Y - kohtkujundis.Y);
            }
        }
    }
}

/*
 * Lets the user draw, delete, recolour and drag items on the canvas juur: tegevusevalik picks the
 * action (0 delete, 1 recolour, 2 move, 3 draw) and comboBox1 the item (0 rectangle, 1 ellipse, 2
 * line, 3 Naeratus face, 4 Pilt picture). Items are held as FrameworkElement so the two user
 * controls sit beside shapes, and only Shape items get a fill or stroke. A press in draw mode adds
 * the item, which its Loaded event, every mouse move and the release size through paigutaKujund
 * until the release clears kujund. Recolouring a face opens the reused NaeratuseDialoog, and
 * nd_Closed applies the chosen head colour.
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
    public partial class Kujundid3 : UserControl
    {

        /// <summary>
        /// algkoht is the press point and loppkoht the latest pointer point, both relative to juur;
        /// kohtkujundis is the grab point inside the item being moved.
        /// </summary>
        Point algkoht, loppkoht, kohtkujundis;
        /// <summary>
        /// kujund is the item being drawn and valitud the item being dragged; mouse up resets both
        /// to null.
        /// </summary>
        FrameworkElement kujund = null, valitud = null;
        /// <summary>
        /// Created on the first face recolour and reused afterwards, so its Closed handler is
        /// attached only once.
        /// </summary>
        NaeratuseDialoog nd = null;

        public Kujundid3()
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

            if (kujund != null)
            {
                // A line keeps its start point and only its end follows the pointer.
                if (kujund is Line)
                {
                    Line kuju = kujund as Line;
                    kuju.X2 = loppkoht.X;
                    kuju.Y2 = loppkoht.Y;
                }
                else
                {
                    Canvas.SetLeft(kujund, x);
                    Canvas.SetTop(kujund, y);
                    // Setting Width and Height on a Naeratus or Pilt raises their SizeChanged,
                    // which scales their inner parts to match.
                    kujund.Width = xx - x;
                    kujund.Height = yy - y;
                }
            }


        }

        void juur_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            if (tegevusevalik.SelectedIndex == 3)
            {

                algkoht = e.GetPosition(juur);

                if (comboBox1.SelectedIndex == 2)
                {
                    Line joon = new Line();
                    joon.X1 = algkoht.X;
                    joon.Y1 = algkoht.Y;
                    joon.X2 = algkoht.X;
                    joon.Y2 = algkoht.Y;
                    joon.Stroke = new SolidColorBrush(Colors.Red);
                    kujund = joon;
                }
                else
                {
                    // viimase kujundi jaoks loppkoht
                   


                    if (comboBox1.SelectedIndex == 0)
                    {
                        kujund = new Rectangle();
                    }

                    if (comboBox1.SelectedIndex == 1)
                    {
                        kujund = new Ellipse();
                    }
                    if (comboBox1.SelectedIndex == 3)
                    {
                        kujund = new Naeratus();
                    }
                    if (comboBox1.SelectedIndex == 4)
                    {
                        kujund = new Pilt();
                    }
                    // Only shapes have Fill; the face and the picture keep their own look.
                    if (kujund is Shape)
                    {
                        (kujund as Shape).Fill = new SolidColorBrush(Colors.Red);

                    }

                    // Setting the end to the press point makes a sizing before any mouse move give
                    // a zero size at the press point.
                    loppkoht = e.GetPosition(juur);

                    Canvas.SetLeft(kujund, algkoht.X);
                    Canvas.SetTop(kujund, algkoht.Y);
                }

                juur.Children.Add(kujund);

                // Sizes the new item again once it has loaded.
                kujund.Loaded+=kujund_Loaded;

                kujund.MouseLeftButtonDown += kujund_MouseLeftButtonDown;

            }
        }
        // Tekitamise lõpetab kujund_loaded sündmus
        void kujund_Loaded(object sender, RoutedEventArgs e)
        {
            // Uses the field kujund rather than sender, so it sizes the item being drawn, and does
            // nothing if the button was released before the item loaded.
            paigutaKujund();
        }

        private void kujund_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            // Set in every mode; in move mode it stays set until mouse up so juur_MouseMove can
            // drag it.
            valitud = sender as FrameworkElement;

            if (tegevusevalik.SelectedIndex == 0)
            {
                juur.Children.Remove(valitud);
            }

            else if (tegevusevalik.SelectedIndex == 1)
            {
                if (valitud is Shape)
                {
                    (valitud as Shape).Fill = new SolidColorBrush(Colors.Green);
                    (valitud as Shape).Stroke = new SolidColorBrush(Colors.Yellow);
                }
                if (valitud is Naeratus) {
                if(nd==null) {
                    nd = new NaeratuseDialoog();
                    nd.Closed+=nd_Closed;
                    }
                    // The dialog reads and returns the face through this field, so each open edits
                    // the face clicked last.
                    nd.naeratus = valitud as Naeratus;
                    nd.Show();
                }
                // Cleared so the mouse moves that follow do not drag the recoloured item.
                valitud = null;

            }

            else if (tegevusevalik.SelectedIndex == 2)
            {
                // For a grab at (5,8) inside the item with the pointer at (120,50), juur_MouseMove
                // puts it at left 115, top 42, keeping the grab point under the cursor.
                kohtkujundis = e.GetPosition(valitud);
            }
        }

        void nd_Closed(object sender, EventArgs e) {
            // DialogResult is a nullable bool, so only the OK button's true passes; a Cancel or
            // any other close leaves the face unchanged.
            if (nd.DialogResult == true) {
                Naeratus nae = nd.naeratus;
                // Colour choice 0 gives yellow and 1 purple; any other choice keeps the current
                // head fill.
                if (nd.varvivalik.SelectedIndex == 0) {
                    nae.pea.Fill = new SolidColorBrush(Colors.Yellow);
                }
                if (nd.varvivalik.SelectedIndex == 1) {
                    nae.pea.Fill = new SolidColorBrush(Colors.Purple);
                }
            }
        }

        void juur_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {
            loppkoht = e.GetPosition(juur);
            paigutaKujund();
            kujund = null;
            valitud = null;
        }

        void juur_MouseMove(object sender, MouseEventArgs e)
        {
            loppkoht = e.GetPosition(juur);
            paigutaKujund();
            if (valitud != null)
            {
                Canvas.SetLeft(valitud, loppkoht.X - kohtkujundis.X);
                Canvas.SetTop(valitud, loppkoht.Y - kohtkujundis.Y);
            }
        }
    }
}

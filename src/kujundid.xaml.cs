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
    public partial class kujundid : UserControl
    {
        // kohad võetakse muutujasse
        Point algkoht;

        public kujundid()
        {
            InitializeComponent();
        }

        // hiirenupu vajutamine
        void juur_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {

            // Võte hiire asukoht muutujasse
            algkoht = e.GetPosition(juur);

        }

        // hiirenupu lahtilaskmine
        void juur_MouseLeftButtonUp(object sender, MouseButtonEventArgs e)
        {

            // Võte hiire asukoht muutujasse
            Point loppkoht = e.GetPosition(juur);

            // The shape is built only on release, so nothing is visible while dragging.
            Shape kujund=null;

            // Kuju tekitamine

            if (comboBox1.SelectedIndex == 2) {
                Line joon = new Line();
                joon.X1 = algkoht.X;
                joon.Y1 = algkoht.Y;
                joon.X2 = loppkoht.X;
                joon.Y2 = loppkoht.Y;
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

                // Width and height are the distance from start to end, so dragging up or left
                // works too; e.g. press at (60,40) and release at (10,10) gives a 50 by 30 shape at 10,10.
                kujund.Width = Math.Abs(loppkoht.X - algkoht.X);
                kujund.Height = Math.Abs(loppkoht.Y - algkoht.Y);

                Canvas.SetLeft(kujund, Math.Min(algkoht.X, loppkoht.X));
                Canvas.SetTop(kujund, Math.Min(algkoht.Y, loppkoht.Y));

            }


            // No handlers are attached, so shapes drawn here cannot be selected later.
            juur.Children.Add(kujund);

        }
    }
}

/*
 * Puts a red 20 by 30 rectangle at (50,60) on the canvas juur and changes it over time and on
 * clicks. A timer ticking once a second grows its height by 1 until it reaches 100, which takes 70
 * ticks from 30, and each click on the rectangle widens it by 1 with no upper bound.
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
    public partial class MainPage : UserControl
    {

        // ristkülik-r, ajapiiraja kell
        Rectangle r=new Rectangle();
        /// <summary>
        /// Runs on the UI thread, so kell_Tick can change the rectangle directly.
        /// </summary>
        System.Windows.Threading.DispatcherTimer kell = new System.Windows.Threading.DispatcherTimer();

        public MainPage()
        {

            InitializeComponent();

        
            // Animatsioon
            r.Fill=new SolidColorBrush(Colors.Red);
            r.Width=20;
            r.Height=30;
            Canvas.SetLeft(r, 50);
            Canvas.SetTop(r, 60);
            juur.Children.Add(r);


            // Sündmustöötleja
            r.MouseLeftButtonDown+=r_MouseLeftButtonDown;

            // Kell käima
            kell.Interval = TimeSpan.FromMilliseconds(1000);
            kell.Tick += kell_Tick;
            kell.Start();

        }

        // Meetod käib perioodiliselt
        void kell_Tick(object sender, EventArgs e)
        {
            // Checked before adding, so the height stops at exactly 100 and the timer keeps
            // ticking without effect.
            if (r.Height < 100)
            {
                r.Height += 1;
            }
        }

        // Sündmustöötleja
        void r_MouseLeftButtonDown(object sender, MouseButtonEventArgs e)
        {
            r.Width += 1;
        }
    }
}

using System;
using System.IO;
using System.Linq;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Shapes;
using Host;
using Xunit;

// The program has one Application.Current and one dispatcher at a time, as in the browser.
[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace Joonistused.Tests
{
    // The start page, driven through App and the plug-in stand-in as a user would.
    public class Kujundid3Testid
    {
        // Runs the commands, separated by ';', on the page (App's own when null).
        internal static Plugin Kaivita(string leht, string kasud = "", Plugin plugin = null)
        {
            // A new Plugin makes a new Deployment and App, so state carries over only when the
            // caller passes the plugin back in.
            plugin = plugin ?? new Plugin(leht);
            // An empty command list splits into one empty string, which Run skips because it has
            // no words.
            foreach (string kask in kasud.Split(';')) plugin.Run(kask);
            return plugin;
        }

        /// <summary>
        /// Gives null when no such child is left, which lets a case assert that a shape was
        /// deleted.
        /// </summary>
        internal static T Kujund<T>(Canvas juur) { return juur.Children.OfType<T>().FirstOrDefault(); }

        /// <summary>
        /// A missing or non-solid brush prints as nothing, so an unset Stroke leaves a trailing
        /// space, as in "#FFFF0000 ".
        /// </summary>
        internal static string Varvid(Shape kujund) { return $"{(kujund.Fill as SolidColorBrush)?.Color} {(kujund.Stroke as SolidColorBrush)?.Color}"; }

        internal static string Koht(FrameworkElement el) { return $"{Canvas.GetLeft(el)},{Canvas.GetTop(el)} {el.Width}x{el.Height}"; }

        internal static string Otsad(Line joon) { return $"{joon.X1},{joon.Y1} {joon.X2},{joon.Y2}"; }

        /// <summary>
        /// Casts the root visual to Kujundid3, which holds only when Kaivita was given null for the
        /// page.
        /// </summary>
        static Canvas Juur(Plugin plugin) { return ((Kujundid3)plugin.Page).juur; }

        [Fact]
        public void Kaivitus_naitab_Kujundid3_valikutega()
        {
            var leht = (Kujundid3)Kaivita(null).Page;
            // The canvas starts with exactly the two choice boxes, so any later count counts them
            // as well.
            Assert.Equal(new UIElement[] { leht.comboBox1, leht.tegevusevalik }, leht.juur.Children);
            Assert.Equal("ristkülik ellips joon naeratus pilt -1", string.Join(" ", leht.comboBox1.Items.Select(i => ((ComboBoxItem)i).Content)) + " " + leht.comboBox1.SelectedIndex);
            Assert.Equal("kustuta värvi liiguta joonista -1", string.Join(" ", leht.tegevusevalik.Items.Select(i => ((ComboBoxItem)i).Content)) + " " + leht.tegevusevalik.SelectedIndex);
        }

        [Fact]
        public void Joonistamine_loob_kujundi_mis_jargib_hiirt()
        {
            // Index 3 of tegevusevalik is "joonista" and index 0 of comboBox1 is "ristkülik", per
            // the item lists checked above; a press at 50,80 and a move to 60,95 give a 10x15 box.
            Plugin plugin = Kaivita(null, "select tegevusevalik 3;select comboBox1 0;down 50 80;move 60 95");
            Canvas juur = Juur(plugin);
            Assert.Equal("50,80 10x15", Koht(Kujund<Rectangle>(juur)));
            Kaivita(null, "up 20 100;select comboBox1 1;down 200 200;up 230 220;select comboBox1 2;down 300 300;move 320 310;up 340 350;"
                + "select comboBox1 3;down 100 200;up 190 290;select comboBox1 4;down 400 100;up 460 140", plugin);
            // Releasing at 20,100 after the press at 50,80 puts the box at the lesser corner,
            // 20,80, sized 30x20; the empty Stroke leaves the trailing space.
            Assert.Equal("20,80 30x20 #FFFF0000 ", Koht(Kujund<Rectangle>(juur)) + " " + Varvid(Kujund<Rectangle>(juur)));
            Assert.Equal("200,200 30x20 #FFFF0000 ", Koht(Kujund<Ellipse>(juur)) + " " + Varvid(Kujund<Ellipse>(juur)));
            // The line keeps its end points instead of a box, and its Fill is unset, which is why
            // two spaces come before the stroke colour.
            Assert.Equal("300,300 340,350  #FFFF0000", Otsad(Kujund<Line>(juur)) + " " + Varvid(Kujund<Line>(juur)));
            Naeratus naeratus = Kujund<Naeratus>(juur);
            // A smile drawn from 100,200 to 190,290 is 90x90; the eyes' and mouth's places are
            // relative to the smile itself.
            Assert.Equal(new[] { "100,200 90x90", "30,30 9x9", "60,30 9x9", "30,60 30x9" }, new FrameworkElement[] { naeratus, naeratus.silm1, naeratus.silm2, naeratus.suu }.Select(Koht));
            Pilt pilt = Kujund<Pilt>(juur);
            Assert.Equal("400,100 60x40 60x40", Koht(pilt) + $" {pilt.image1.Width}x{pilt.image1.Height}");
        }

        [Fact]
        public void Kustutamine_eemaldab_vajutatud_kujundi()
        {
            Plugin plugin = Kaivita(null, "select tegevusevalik 3;select comboBox1 0;down 20 40;up 60 80;select comboBox1 3;down 100 100;up 150 150;"
                + "select tegevusevalik 0;down 30 50;down 125 125");
            // Both shapes are gone: the presses at 30,50 and 125,125 fall inside the rectangle and
            // the smile, and the 2 left are the two choice boxes.
            Assert.Equal(2, Juur(plugin).Children.Count);
        }

        [Fact]
        public void Varvimine_muudab_kujundi_ja_naeratuse_varvi()
        {
            Plugin plugin = Kaivita(null, "select tegevusevalik 3;select comboBox1 0;down 20 40;up 60 80;select comboBox1 3;down 200 100;up 290 190;down 300 100;up 390 190;"
                + "select tegevusevalik 1;down 30 50;down 250 150;select varvivalik 1;click OKButton;down 350 150;click CancelButton");
            Canvas juur = Juur(plugin);
            // #FF008000 and #FFFFFF00 are the stub's Green and Yellow, the rectangle's Fill and
            // Stroke after one press in mode 1, "värvi".
            Assert.Equal("#FF008000 #FFFFFF00", Varvid(Kujund<Rectangle>(juur)));
            Naeratus[] naeratused = juur.Children.OfType<Naeratus>().ToArray();
            // varvivalik, OKButton and CancelButton are found by the host in the last open dialog
            // first, then on the page; #FF800080 is Purple.
            Assert.Equal("#FF800080 #FF000000", Varvid(naeratused[0].pea));
            Assert.Equal("#FFFFFF00 #FF000000", Varvid(naeratused[1].pea));
            // Pressing the first smile again and confirming index 0 turns its head Yellow.
            Kaivita(null, "down 250 150;select varvivalik 0;click OKButton", plugin);
            Assert.Equal("#FFFFFF00 #FF000000", Varvid(naeratused[0].pea));
        }

        [Fact]
        public void Liigutamine_viib_kujundi_koos_haardepunktiga()
        {
            Plugin plugin = Kaivita(null, "select tegevusevalik 3;select comboBox1 0;down 20 80;up 50 100;select comboBox1 2;down 300 300;up 340 350;"
                + "select tegevusevalik 2;down 30 90;move 100 100;up 100 100;down 320 325;move 330 335;up 330 335");
            // The rectangle spans 20,80 to 50,100; grabbing it at 30,90 and moving to 100,100
            // keeps the 10,10 grab offset, so it lands at 90,90.
            Assert.Equal("90,90 30x20", Koht(Kujund<Rectangle>(Juur(plugin))));
            Line joon = Kujund<Line>(Juur(plugin));
            // Moving the line shifts Canvas.Left and Top by the 10,10 drag while X1, Y1, X2 and Y2
            // keep their drawn values.
            Assert.Equal("10,10 300,300 340,350", $"{Canvas.GetLeft(joon)},{Canvas.GetTop(joon)} {Otsad(joon)}");
        }

        [Fact]
        public void Viga_teatatakse_brauserile_ja_too_jatkub()
        {
            // The stub's HtmlWindow.Eval writes to standard error, so the report is captured by
            // swapping Console.Error.
            TextWriter vana = Console.Error;
            var viga = new StringWriter();
            Console.SetError(viga);
            try
            {
                // No shape is chosen yet (comboBox1 is at -1), so the press fails with a
                // null-reference message that reaches the browser report.
                Plugin plugin = Kaivita(null, "select tegevusevalik 3;down 100 100");
                Assert.StartsWith("Eval: throw new Error(\"Unhandled Error in Silverlight Application Object reference", viga.ToString());
                Juur(plugin).MouseLeftButtonUp += (s, e) => throw new Exception("a\\b \"c\"\r\nd");
                // Cleared so that the anchored pattern below sees only the second report.
                viga.GetStringBuilder().Clear();
                Kaivita(null, "up 100 100;select comboBox1 0;down 100 100", plugin);
                // The pattern expects a single line in which the backslash is doubled, the double
                // quotes become single quotes, the line break becomes the two characters \n, and
                // the stack trace follows on that same line.
                Assert.Matches("^Eval: throw new Error\\(\"Unhandled Error in Silverlight Application a\\\\\\\\b 'c'\\\\nd   at [^\n]*\"\\);\r?\n$", viga.ToString());
                // The handled exception does not stop later commands, so the rectangle is still
                // drawn.
                Assert.NotNull(Kujund<Rectangle>(Juur(plugin)));
            }
            finally
            {
                // Console.Error is process-wide and is restored even when an assertion fails.
                Console.SetError(vana);
            }
        }
    }
}

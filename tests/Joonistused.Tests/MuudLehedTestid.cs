/*
 * Runs the other pages that the host can show in App's place, using the Kujundid3Testid helpers.
 * MainPage's rectangle is checked before and after the dispatcher clock moves on and after
 * presses. kujundid is checked for adding shapes only on release and for spanning any drag
 * direction. Kujundid2 is checked for drawing, deleting, colouring and moving shapes as the start
 * page does.
 */
using System.Windows.Controls;
using System.Windows.Shapes;
using Host;
using Xunit;
using static Joonistused.Tests.Kujundid3Testid;

namespace Joonistused.Tests
{
    // The pages that the host shows in App's place.
    public class MuudLehedTestid
    {
        [Fact]
        public void MainPage_ristkulik_kasvab_kuni_100_ja_laieneb_vajutusel()
        {
            // The page name makes the host create Joonistused.MainPage as the root visual after
            // Startup.
            Plugin plugin = Kaivita("MainPage");
            Rectangle r = Kujund<Rectangle>(((MainPage)plugin.Page).juur);
            Assert.Equal("50,60 20x30 #FFFF0000 ", Koht(r) + " " + Varvid(r));
            Kaivita(null, "wait 999", plugin);
            // The host's wait moves the dispatcher clock on by 999 ms, and the size is expected to
            // be unchanged at that point.
            Assert.Equal("50,60 20x30", Koht(r));
            // The second press at y 150 lies inside the rectangle only after it has grown: 60+30
            // is 90, below 150, while 60+100 is 160.
            Kaivita(null, "wait 80000;down 55 65;down 55 150", plugin);
            Assert.Equal("50,60 22x100", Koht(r));
        }

        [Fact]
        public void kujundid_loob_kujundi_alles_lahtilaskmisel()
        {
            Plugin plugin = Kaivita("kujundid", "select comboBox1 0;down 10 10;move 30 30");
            Canvas juur = ((kujundid)plugin.Page).juur;
            // After a press and a move the canvas still has one child, so nothing is added before
            // the release.
            Assert.Single(juur.Children);
            Kaivita(null, "up 60 40;select comboBox1 2;down 100 100;up 150 120", plugin);
            // A press at 10,10 and a release at 60,40 give 50x30, and the earlier move does not
            // affect the result.
            Assert.Equal("10,10 50x30 #FFFF0000 ", Koht(Kujund<Rectangle>(juur)) + " " + Varvid(Kujund<Rectangle>(juur)));
            Assert.Equal("100,100 150,120", Otsad(Kujund<Line>(juur)));
            Kaivita(null, "select comboBox1 1;down 200 200;up 170 180", plugin);
            // Dragging up and left from 200,200 to 170,180 puts the ellipse at the lesser corner,
            // still 30x20.
            Assert.Equal("170,180 30x20", Koht(Kujund<Ellipse>(juur)));
        }

        [Fact]
        public void Kujundid2_joonistab_kustutab_varvib_ja_liigutab()
        {
            Plugin plugin = Kaivita("Kujundid2", "select tegevusevalik 3;select comboBox1 0;down 50 80;move 60 95");
            Canvas juur = ((Kujundid2)plugin.Page).juur;
            Rectangle ristkulik = Kujund<Rectangle>(juur);
            Assert.Equal("50,80 10x15", Koht(ristkulik));
            Kaivita(null, "up 20 100;select comboBox1 1;down 200 200;up 230 220;select comboBox1 2;down 300 300;move 320 310;up 340 350", plugin);
            Assert.Equal("20,80 30x20 200,200 30x20", Koht(ristkulik) + " " + Koht(Kujund<Ellipse>(juur)));
            Line joon = Kujund<Line>(juur);
            Assert.Equal("300,300 340,350", Otsad(joon));
            // 210,210 lies inside the ellipse (200..230, 200..220) and 320,320 inside the line's
            // box, so one is deleted and the other is coloured, here with no dialog step.
            Kaivita(null, "select tegevusevalik 0;down 210 210;select tegevusevalik 1;down 320 320;select tegevusevalik 2;down 30 90;move 100 100;up 100 100", plugin);
            Assert.Null(Kujund<Ellipse>(juur));
            Assert.Equal("#FF008000 #FFFFFF00", Varvid(joon));
            // The rectangle, grabbed at 30,90, 10,10 inside its corner 20,80, is dragged to
            // 100,100 and ends at 90,90.
            Assert.Equal("90,90 30x20", Koht(ristkulik));
        }
    }
}

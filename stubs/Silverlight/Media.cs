// Stand-in for Silverlight's System.Windows.Media and .Imaging: colours, brushes and pictures as values.
namespace System.Windows.Media
{
    public struct Color
    {
        public byte A { get; set; }
        public byte R { get; set; }
        public byte G { get; set; }
        public byte B { get; set; }
        public override string ToString() { return $"#{A:X2}{R:X2}{G:X2}{B:X2}"; }
    }

    /// <summary>
    /// Only six named colours exist in this stub; Silverlight's Colors has more, such as Blue.
    /// </summary>
    public static class Colors
    {
        static Color Rgb(byte r, byte g, byte b) { return new Color { A = 255, R = r, G = g, B = b }; }
        public static Color Black => Rgb(0, 0, 0);
        public static Color White => Rgb(255, 255, 255);
        public static Color Red => Rgb(255, 0, 0);
        public static Color Green => Rgb(0, 128, 0);
        public static Color Yellow => Rgb(255, 255, 0);
        public static Color Purple => Rgb(128, 0, 128);
    }

    public abstract class Brush { }

    public class SolidColorBrush : Brush
    {
        public SolidColorBrush(Color color) => Color = color;
        public Color Color { get; set; }
    }

    public abstract class ImageSource { }
}

namespace System.Windows.Media.Imaging
{
    public class BitmapImage : ImageSource
    {
        public BitmapImage(Uri uriSource) => UriSource = uriSource;
        public Uri UriSource { get; set; }
    }
}

// Stand-in for Silverlight's System.Windows: the application and its elements, doing the real work
// that Joonistused relies on (trees, sizes, events that bubble); nothing is drawn.
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows.Input;
using System.Windows.Threading;

namespace System.Windows
{
    public struct Point
    {
        public Point(double x, double y) { X = x; Y = y; }
        public double X { get; set; }
        public double Y { get; set; }
    }

    public class RoutedEventArgs : EventArgs { }
    public class SizeChangedEventArgs : RoutedEventArgs { }
    public class StartupEventArgs : EventArgs { }

    public class ApplicationUnhandledExceptionEventArgs : EventArgs
    {
        public Exception ExceptionObject { get; set; }
        public bool Handled { get; set; }
    }

    public class Deployment
    {
        public static Deployment Current { get; internal set; } = new Deployment();
        public Dispatcher Dispatcher { get; } = new Dispatcher();
    }

    public class Application
    {
        internal readonly List<ChildWindow> Windows = new List<ChildWindow>();

        public Application() { Current = this; }
        public static Application Current { get; private set; }
        public UIElement RootVisual { get; set; }
        public event EventHandler<StartupEventArgs> Startup;
        public event EventHandler Exit;
        public event EventHandler<ApplicationUnhandledExceptionEventArgs> UnhandledException;

        public static void LoadComponent(object component, Uri resourceLocator) => XamlLoader.Load(component, resourceLocator);
        internal void OnStartup() => Startup?.Invoke(this, new StartupEventArgs());
        internal void OnExit() => Exit?.Invoke(this, EventArgs.Empty);

        // True when a handler marked the exception handled.
        internal bool OnUnhandledException(Exception ex)
        {
            var e = new ApplicationUnhandledExceptionEventArgs { ExceptionObject = ex };
            UnhandledException?.Invoke(this, e);
            return e.Handled;
        }
    }

    public abstract class UIElement
    {
        internal double Left, Top;
        public event EventHandler<MouseButtonEventArgs> MouseLeftButtonDown, MouseLeftButtonUp;
        public event EventHandler<MouseEventArgs> MouseMove;

        internal void OnMouse(string kind, MouseButtonEventArgs e)
        {
            if (kind == "down") MouseLeftButtonDown?.Invoke(this, e);
            if (kind == "up") MouseLeftButtonUp?.Invoke(this, e);
            if (kind == "move") MouseMove?.Invoke(this, e);
        }
    }

    public class FrameworkElement : UIElement
    {
        double width = double.NaN, height = double.NaN;

        public string Name { get; set; }
        public FrameworkElement Parent { get; private set; }
        public event EventHandler<RoutedEventArgs> Loaded;
        public event EventHandler<SizeChangedEventArgs> SizeChanged;
        public double Width { get => width; set => Resize(ref width, value); }
        public double Height { get => height; set => Resize(ref height, value); }

        void Resize(ref double size, double value)
        {
            if (value < 0) throw new ArgumentException("Width and Height cannot be negative.");
            if (value.Equals(size)) return;
            size = value;
            SizeChanged?.Invoke(this, new SizeChangedEventArgs());
        }

        public object FindName(string name) => name == Name ? this : Elements.Select(el => el.FindName(name)).FirstOrDefault(found => found != null);

        // The elements this one holds: panel children, content, combo items.
        internal virtual IEnumerable<FrameworkElement> Elements => Enumerable.Empty<FrameworkElement>();

        // The element joins this one's tree, or leaves it; Loaded follows through the dispatcher.
        internal void Adopt(UIElement child, bool joins)
        {
            var el = (FrameworkElement)child;
            el.Parent = joins ? this : null;
            if (joins) Deployment.Current.Dispatcher.BeginInvoke(() => el.Loaded?.Invoke(el, new RoutedEventArgs()));
        }

        // Offset of the element from the root, Canvas.Left/Top summed up the tree.
        internal static Point Offset(FrameworkElement el)
        {
            var p = new Point();
            for (; el != null; el = el.Parent) { p.X += el.Left; p.Y += el.Top; }
            return p;
        }

        // The deepest, topmost element whose box holds x,y (given in the parent's space).
        internal FrameworkElement HitTest(double x, double y)
        {
            x -= Left;
            y -= Top;
            return Elements.Reverse().Select(el => el.HitTest(x, y)).FirstOrDefault(hit => hit != null) ?? (Holds(x, y) ? this : null);
        }

        internal virtual bool Holds(double x, double y) => x >= 0 && y >= 0 && x <= Width && y <= Height;

        // Raises a mouse event at page point p on the element under it, then on each parent up to the root.
        internal static void RaiseMouse(FrameworkElement root, string kind, Point p)
        {
            var path = new List<FrameworkElement>();
            for (var el = root.HitTest(p.X, p.Y) ?? root; el != null; el = el.Parent) path.Add(el);
            var e = new MouseButtonEventArgs(p);
            foreach (var el in path) el.OnMouse(kind, e);
        }
    }
}

// Only named by the pages' using directives.
namespace System.Windows.Ink { internal static class Placeholder { } }
namespace System.Windows.Media.Animation { internal static class Placeholder { } }

// Stand-in for Silverlight's System.Windows.Input, .Threading and .Browser: mouse events, the
// dispatcher with its timers on a clock that the host moves on, and the browser's script engine.
using System.Collections.Generic;
using System.Linq;

namespace System.Windows.Input
{
    public class MouseEventArgs : RoutedEventArgs
    {
        readonly Point point;
        internal MouseEventArgs(Point point) => this.point = point;

        public Point GetPosition(UIElement relativeTo)
        {
            Point offset = FrameworkElement.Offset((FrameworkElement)relativeTo);
            return new Point(point.X - offset.X, point.Y - offset.Y);
        }
    }

    public class MouseButtonEventArgs : MouseEventArgs
    {
        internal MouseButtonEventArgs(Point point) : base(point) { }
    }
}

namespace System.Windows.Threading
{
    public class Dispatcher
    {
        readonly Queue<Action> queue = new Queue<Action>();
        internal readonly List<DispatcherTimer> Timers = new List<DispatcherTimer>();
        internal TimeSpan Now;

        public void BeginInvoke(Action a) => queue.Enqueue(a);

        internal void Run()
        {
            while (queue.Count > 0) queue.Dequeue()();
        }

        // Time passes: each timer ticks whenever it is due, queued work runs after each tick.
        internal void Wait(TimeSpan span)
        {
            TimeSpan end = Now + span;
            for (DispatcherTimer t; (t = Timers.Where(x => x.Due <= end).MinBy(x => x.Due)) != null; Run())
            {
                Now = t.Due;
                t.Due += t.Interval;
                t.OnTick();
            }
            Now = end;
        }
    }

    public class DispatcherTimer
    {
        internal TimeSpan Due;
        public TimeSpan Interval { get; set; }
        public event EventHandler Tick;

        public void Start()
        {
            Dispatcher d = Deployment.Current.Dispatcher;
            Due = d.Now + Interval;
            if (!d.Timers.Contains(this)) d.Timers.Add(this);
        }

        internal void OnTick() => Tick?.Invoke(this, EventArgs.Empty);
    }
}

namespace System.Windows.Browser
{
    public static class HtmlPage
    {
        public static HtmlWindow Window { get; } = new HtmlWindow();
    }

    // Stands in for the browser's script engine: the script is written to standard error.
    public class HtmlWindow
    {
        public object Eval(string code)
        {
            Console.Error.WriteLine("Eval: " + code);
            return null;
        }
    }
}

// Stand-in for the Silverlight plug-in: loads Joonistused, starts its App, feeds it the mouse and
// the controls from text commands, and prints what the program shows instead of drawing it.
using System;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Text;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Shapes;

namespace Host
{
    public class Plugin
    {
        readonly Application app;

        // Creates App as the plug-in does and raises Startup; a PAGE is then shown in its place.
        public Plugin(string page = null)
        {
            Deployment.Current = new Deployment();
            Assembly program = Assembly.Load("Joonistused");
            app = (Application)Activator.CreateInstance(program.GetType("Joonistused.App"));
            app.OnStartup();
            if (page != null) app.RootVisual = (UIElement)Activator.CreateInstance(program.GetType("Joonistused." + page, true));
            Deployment.Current.Dispatcher.Run();
        }

        public FrameworkElement Page => (FrameworkElement)app.RootVisual;
        ChildWindow Dialog => app.Windows.LastOrDefault();

        // One command: select NAME INDEX, down|move|up X Y, click NAME, wait MS. An exception from
        // the program goes to App's UnhandledException and is thrown on when not handled there.
        public void Run(string command)
        {
            string[] w = command.Split(' ', StringSplitOptions.RemoveEmptyEntries);
            if (w.Length == 0) return;
            Action act;
            if (w[0] == "select") act = () => ((ComboBox)Find(w[1])).SelectedIndex = int.Parse(w[2]);
            else if (w[0] == "click") act = () => ((Button)Find(w[1])).OnClick();
            else if (w[0] == "wait") act = () => Deployment.Current.Dispatcher.Wait(TimeSpan.FromMilliseconds(Number(w[1])));
            else if (w[0] == "down" || w[0] == "move" || w[0] == "up") act = () => FrameworkElement.RaiseMouse(Page, w[0], new Point(Number(w[1]), Number(w[2])));
            else throw new ArgumentException("unknown command: " + command);
            try
            {
                act();
                Deployment.Current.Dispatcher.Run();
            }
            catch (Exception ex) when (app.OnUnhandledException(ex))
            {
                Deployment.Current.Dispatcher.Run();
            }
        }

        // End of input: raises Exit and gives the root visual's tree and any open dialog.
        public string End()
        {
            app.OnExit();
            var text = new StringBuilder();
            Print(Page, 0, text);
            foreach (ChildWindow window in app.Windows) Print(window, 0, text);
            return text.ToString();
        }

        object Find(string name)
        {
            return Dialog?.FindName(name) ?? Page.FindName(name);
        }

        static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);

        static void Print(FrameworkElement el, int depth, StringBuilder text)
        {
            text.Append(' ', depth * 2).Append(el.GetType().Name).Append(el.Name == null ? "" : " " + el.Name);
            text.Append(FormattableString.Invariant($" {Canvas.GetLeft(el)},{Canvas.GetTop(el)} {el.Width}x{el.Height}"));
            if (el is ContentControl control && control.Content is string content) text.Append(" " + content);
            if (el is Shape shape) text.Append($" Fill {Colour(shape.Fill)} Stroke {Colour(shape.Stroke)}");
            if (el is Line line) text.Append(FormattableString.Invariant($" {line.X1},{line.Y1} {line.X2},{line.Y2}"));
            if (el is ComboBox combo) text.Append($" SelectedIndex {combo.SelectedIndex}");
            text.AppendLine();
            foreach (FrameworkElement child in el.Elements) Print(child, depth + 1, text);
        }

        static string Colour(System.Windows.Media.Brush brush)
        {
            return (brush as System.Windows.Media.SolidColorBrush)?.Color.ToString() ?? "-";
        }
    }
}

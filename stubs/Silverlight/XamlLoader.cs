// Stand-in for Silverlight's XAML loader: builds a view's tree from the .xaml embedded in its assembly.
using System.Collections.Generic;
using System.Globalization;
using System.Linq;
using System.Reflection;
using System.Windows.Controls;
using System.Windows.Media;
using System.Windows.Media.Imaging;
using System.Xml.Linq;

namespace System.Windows
{
    internal static class XamlLoader
    {
        static readonly XNamespace X = "http://schemas.microsoft.com/winfx/2006/xaml";
        static readonly Dictionary<string, Type> types = typeof(XamlLoader).Assembly.GetExportedTypes()
            .Where(t => typeof(UIElement).IsAssignableFrom(t)).ToDictionary(t => t.Name);

        // resourceLocator is "/ASSEMBLY;component/NAME.xaml"; the root element is the component itself.
        internal static void Load(object component, Uri resourceLocator)
        {
            string[] parts = resourceLocator.OriginalString.TrimStart('/').Split(";component/");
            using (var stream = Assembly.Load(parts[0]).GetManifestResourceStream(parts[1]))
            {
                Fill(component, XElement.Load(stream), component);
            }
        }

        static void Fill(object target, XElement xml, object component)
        {
            foreach (XAttribute a in xml.Attributes().Where(a => !a.IsNamespaceDeclaration && a.Name != X + "Class"))
            {
                string name = a.Name == X + "Name" ? "Name" : a.Name.LocalName;
                EventInfo ev = target.GetType().GetEvent(name);
                if (name == "Canvas.Left") Canvas.SetLeft((UIElement)target, Number(a.Value));
                else if (name == "Canvas.Top") Canvas.SetTop((UIElement)target, Number(a.Value));
                else if (ev != null) ev.AddEventHandler(target, Delegate.CreateDelegate(ev.EventHandlerType, component, a.Value));
                else
                {
                    PropertyInfo p = target.GetType().GetProperty(name);
                    p.SetValue(target, Value(a.Value, p.PropertyType));
                }
            }
            foreach (XElement child in xml.Elements())
            {
                // Every child element is created as an object here, so property-element syntax
                // such as Rectangle.Fill is not read, unlike Silverlight's parser.
                var el = (UIElement)Activator.CreateInstance(types[child.Name.LocalName]);
                Fill(el, child, component);
                if (target is Panel panel) panel.Children.Add(el);
                else if (target is ComboBox combo) combo.Items.Add(el);
                else ((ContentControl)target).Content = el;
            }
        }

        static double Number(string text) => double.Parse(text, CultureInfo.InvariantCulture);

        static object Value(string text, Type type)
        {
            if (type == typeof(double)) return Number(text);
            // Brush values are looked up only among the Colors properties here; Silverlight's XAML
            // also accepts hex values such as #FFFF0000.
            if (type == typeof(Brush)) return new SolidColorBrush((Color)typeof(Colors).GetProperty(text).GetValue(null));
            if (type == typeof(ImageSource)) return new BitmapImage(new Uri(text, UriKind.Relative));
            return text;
        }
    }
}

// Stand-in for Silverlight's System.Windows.Controls: the controls that Joonistused's views hold.
using System.Collections.Generic;
using System.Collections.ObjectModel;
using System.Linq;
using System.Windows.Media;

namespace System.Windows.Controls
{
    // Sets the Parent of what it holds, so events bubble and positions add up.
    public class UIElementCollection : Collection<UIElement>
    {
        /// <summary>
        /// An element that already has a parent is adopted here without a check, whereas
        /// Silverlight throws when an element that already has a parent is added again.
        /// </summary>
        readonly FrameworkElement owner;
        internal UIElementCollection(FrameworkElement owner) { this.owner = owner; }

        protected override void InsertItem(int index, UIElement item)
        {
            base.InsertItem(index, item);
            owner.Adopt(item, true);
        }

        protected override void RemoveItem(int index)
        {
            owner.Adopt(this[index], false);
            base.RemoveItem(index);
        }
    }

    public class Panel : FrameworkElement
    {
        public Panel() { Children = new UIElementCollection(this); }
        public UIElementCollection Children { get; }
        public Brush Background { get; set; }
        internal override IEnumerable<FrameworkElement> Elements => Children.Cast<FrameworkElement>();
    }

    public class Canvas : Panel
    {
        public static void SetLeft(UIElement element, double length) => element.Left = length;
        public static void SetTop(UIElement element, double length) => element.Top = length;
        public static double GetLeft(UIElement element) => element.Left;
        public static double GetTop(UIElement element) => element.Top;
    }

    public class ContentControl : FrameworkElement
    {
        object content;

        public object Content
        {
            get => content;
            set { content = value; if (value is FrameworkElement el) Adopt(el, true); }
        }

        internal override IEnumerable<FrameworkElement> Elements => content is FrameworkElement el ? new[] { el } : base.Elements;
    }

    public class UserControl : ContentControl { }
    public class ComboBoxItem : ContentControl { }

    public class ComboBox : FrameworkElement
    {
        public ComboBox() { Items = new UIElementCollection(this); }
        public UIElementCollection Items { get; }
        /// <summary>
        /// Setting SelectedIndex raises no SelectionChanged in this stub, which has no such event,
        /// unlike Silverlight's ComboBox.
        /// </summary>
        public int SelectedIndex { get; set; } = -1;
        internal override IEnumerable<FrameworkElement> Elements => Items.Cast<FrameworkElement>();
    }

    public class Button : ContentControl
    {
        public event EventHandler<RoutedEventArgs> Click;
        /// <summary>
        /// Mouse presses over a Button never raise Click in this stub, only the host's click
        /// command does; in Silverlight a left press and release over the button raise Click.
        /// </summary>
        internal void OnClick() => Click?.Invoke(this, new RoutedEventArgs());
    }

    public class Image : FrameworkElement
    {
        public ImageSource Source { get; set; }
    }

    // Open from Show until DialogResult is set; the host sends its commands to the open one.
    public class ChildWindow : ContentControl
    {
        bool? dialogResult;
        public event EventHandler Closed;
        public void Show() => Application.Current.Windows.Add(this);

        public bool? DialogResult
        {
            get => dialogResult;
            set
            {
                dialogResult = value;
                if (Application.Current.Windows.Remove(this)) Closed?.Invoke(this, EventArgs.Empty);
            }
        }
    }
}

// Stands in for the Fluent ribbon library (Fluent.dll, Fluent.Ribbon): only the controls and members
// that ConfigEditor's MainWindow uses, built on the nearest WPF controls.
using System.Collections.ObjectModel;
using System.Windows;
using System.Windows.Controls;
using System.Windows.Data;
using System.Windows.Markup;

namespace Fluent
{
    /// <summary>
    /// The window that holds a ribbon.
    /// </summary>
    public class RibbonWindow : Window
    {
    }

    /// <summary>
    /// The ribbon: a tab control of RibbonTabItem, with its contextual groups.
    /// </summary>
    public class Ribbon : TabControl
    {
        private readonly ObservableCollection<RibbonContextualTabGroup> _contextualGroups = new ObservableCollection<RibbonContextualTabGroup>();

        public ObservableCollection<RibbonContextualTabGroup> ContextualGroups { get { return _contextualGroups; } }
    }

    /// <summary>
    /// A group of contextual tabs; its tabs are shown while it is visible.
    /// </summary>
    public class RibbonContextualTabGroup : HeaderedContentControl
    {
    }

    /// <summary>
    /// A ribbon tab; its content is the row of its group boxes.
    /// </summary>
    [ContentProperty("Groups")]
    public class RibbonTabItem : TabItem
    {
        public static readonly DependencyProperty GroupProperty = DependencyProperty.Register("Group", typeof(RibbonContextualTabGroup), typeof(RibbonTabItem),
            new PropertyMetadata(null, (d, e) => ((RibbonTabItem)d).SetBinding(VisibilityProperty, new Binding("Visibility") { Source = e.NewValue })));

        private readonly ObservableCollection<RibbonGroupBox> _groups = new ObservableCollection<RibbonGroupBox>();

        public RibbonTabItem()
        {
            var panel = new FrameworkElementFactory(typeof(StackPanel));
            panel.SetValue(StackPanel.OrientationProperty, Orientation.Horizontal);
            Content = new ItemsControl { ItemsSource = _groups, ItemsPanel = new ItemsPanelTemplate(panel) };
        }

        public RibbonContextualTabGroup Group { get { return (RibbonContextualTabGroup)GetValue(GroupProperty); } set { SetValue(GroupProperty, value); } }

        public ObservableCollection<RibbonGroupBox> Groups { get { return _groups; } }
    }

    /// <summary>
    /// A titled box of ribbon controls.
    /// </summary>
    [ContentProperty("Items")]
    public class RibbonGroupBox : GroupBox
    {
        private readonly ItemsControl _items = new ItemsControl();

        public RibbonGroupBox()
        {
            Content = _items;
        }

        public ItemCollection Items { get { return _items.Items; } }
    }

    /// <summary>
    /// A ribbon button; its Header is the text it shows.
    /// </summary>
    public class Button : System.Windows.Controls.Button
    {
        public static readonly DependencyProperty HeaderProperty = DependencyProperty.Register("Header", typeof(object), typeof(Button),
            new PropertyMetadata(null, (d, e) => ((Button)d).Content = e.NewValue));

        public object Header { get { return GetValue(HeaderProperty); } set { SetValue(HeaderProperty, value); } }
    }
}

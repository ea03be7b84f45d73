// Stands in for the WPF property grid (System.Windows.Controls.WpfPropertyGrid.dll): a grid of the
// selected object's browsable properties, by display name and value; writable values can be edited.
using System.ComponentModel;
using System.Linq;

namespace System.Windows.Controls.WpfPropertyGrid
{
    /// <summary>
    /// Shows the properties of SelectedObject, one row per property.
    /// </summary>
    public class PropertyGrid : DataGrid
    {
        public static readonly DependencyProperty SelectedObjectProperty = DependencyProperty.Register("SelectedObject", typeof(object), typeof(PropertyGrid),
            new PropertyMetadata(null, (d, e) => ((PropertyGrid)d).ItemsSource = e.NewValue == null ? null
                : TypeDescriptor.GetProperties(e.NewValue).Cast<PropertyDescriptor>().Where(p => p.IsBrowsable).Select(p => new PropertyItem(e.NewValue, p)).ToList()));

        public PropertyGrid()
        {
            CanUserAddRows = false;
            CanUserDeleteRows = false;
            CanUserSortColumns = false;
            HeadersVisibility = DataGridHeadersVisibility.Column;
            BeginningEdit += (s, e) => e.Cancel = ((PropertyItem)e.Row.Item).IsReadOnly;
        }

        public object SelectedObject { get { return GetValue(SelectedObjectProperty); } set { SetValue(SelectedObjectProperty, value); } }
    }

    /// <summary>
    /// One property of the selected object; a value typed as text is converted to the property's type.
    /// </summary>
    public class PropertyItem
    {
        private readonly object _component;
        private readonly PropertyDescriptor _property;

        public PropertyItem(object component, PropertyDescriptor property)
        {
            _component = component;
            _property = property;
        }

        public string Name { get { return _property.DisplayName; } }

        public object Value
        {
            get { return _property.GetValue(_component); }
            set
            {
                if (value is string && _property.PropertyType != typeof(string))
                    value = _property.Converter.ConvertFromString((string)value);
                _property.SetValue(_component, value);
            }
        }

        internal bool IsReadOnly { get { return _property.IsReadOnly; } }
    }
}

/*
 * A TypeConverter that renders a collection as one comma-separated string. For example, new
 * object[] { 1, null, new[] { 2, 3 }, "a" } becomes 1,(null),(2,3),a.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace nortenia.Helpers.TypeConverters
{
    public class EnumerableTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return (sourceType is IEnumerable) && (sourceType != typeof (string));
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return (destinationType == typeof (string));
        }

        /// <summary>
        /// culture and destinationType are not used. Each element is formatted with the invariant
        /// culture through its own TypeDescriptor converter, and strings count as plain values, not
        /// nested collections.
        /// </summary>
        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            StringBuilder sb = new StringBuilder();
            foreach (object item in value as IEnumerable)
            {
                if (item == null)
                {
                    sb.Append("(null)");
                }
                else if ((item is IEnumerable) && (item.GetType() != typeof (string)))
                {
                    sb.Append('(');
                    // Nested items go through this converter again, with invariant culture.
                    sb.Append(new EnumerableTypeConverter().ConvertToString(null,
                        CultureInfo.InvariantCulture, item));
                    sb.Append(')');
                }
                else
                {
                    sb.Append(TypeDescriptor.GetConverter(item).ConvertToString(null, CultureInfo.InvariantCulture,
                        item));
                }
                sb.Append(',');
            }
            // Drops the trailing comma. An empty collection leaves the builder empty, which gives
            // an empty string.
            if (sb.Length != 0) sb.Remove(sb.Length - 1, 1);
            return sb.ToString();
        }
    }
}

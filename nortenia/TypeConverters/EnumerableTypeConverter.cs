/*
 * Converts a sequence to one comma-separated string: null items are written as (null), nested
 * sequences go in parentheses, and other items go through their own TypeDescriptor converter.
 */
using System;
using System.Collections;
using System.ComponentModel;
using System.Globalization;
using System.Text;

namespace nortenia.TypeConverters
{
    public class EnumerableTypeConverter : TypeConverter
    {
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            return sourceType is IEnumerable && sourceType != typeof(string);
        }



        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return destinationType == typeof(string);
        }

        public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
        {
            StringBuilder stringBuilder = new StringBuilder();
            // Each item gets a trailing comma and the last one is trimmed afterwards, so { 1,
            // null, { 2, 3 } } gives 1,(null),(2,3) and an empty sequence gives an empty string.
            foreach (object item in value as IEnumerable)
            {
                if (item == null)
                    stringBuilder.Append("(null)");

                else if (item is IEnumerable && item.GetType() != typeof(string))
                {
                    stringBuilder.Append('(');
                    // Strings are excluded so they print whole, not char by char; every level uses
                    // the invariant culture, not the culture argument.
                    stringBuilder.Append(new EnumerableTypeConverter().ConvertToString(null, CultureInfo.InvariantCulture, item));
                    stringBuilder.Append(')');
                }
                else stringBuilder.Append(TypeDescriptor.GetConverter(item).ConvertToString(null, CultureInfo.InvariantCulture, item));

                stringBuilder.Append(',');
            }
            if (stringBuilder.Length != 0)
                stringBuilder.Remove(stringBuilder.Length - 1, 1);

            return stringBuilder.ToString();
        }
    }
}

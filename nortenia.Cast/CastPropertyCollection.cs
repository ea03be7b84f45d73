/*
 * It is a non-generic class with a public parameterless constructor, so the assembly scan picks it
 * up and registers it as the object to NameValueCollection converter.
 */
using System;
using System.Diagnostics;
using System.Reflection;
using System.Collections.Specialized;
using System.Linq.Expressions;
using System.ComponentModel;
using System.ComponentModel.Design;

namespace nortenia.Cast
{
    using DebuggerNonUserCode = DebuggerNonUserCodeAttribute;
    using DebuggerStep = DebuggerStepThroughAttribute;
    using DebuggerHidden = DebuggerHiddenAttribute;

    /// <summary>
    /// Flattens an object into a name/value list of its readable string, primitive and enum
    /// properties, indexers left out; the reverse direction is not supported.
    /// </summary>
    public class CastPropertyCollection : CastConverter<object, NameValueCollection >
    {
        public CastPropertyCollection()
        {
            this.PossibilityConvert = ConvertWay.From;
        }
        public override bool CanConvertFrom(ITypeDescriptorContext context, Type sourceType)
        {
            // The base check demands the exact type object, so together with IsClass this is true
            // only for typeof(object).
            return sourceType.IsClass && base.CanConvertFrom(context, sourceType);
        }

        public override bool CanConvertTo(ITypeDescriptorContext context, Type destinationType)
        {
            return false;
        }

        public override NameValueCollection From(object Context, object value)
        {
            NameValueCollection nv = new NameValueCollection();

            // GetProperties returns public instance and static properties, and a null value throws
            // here. Decimal and DateTime are not primitive, so they are skipped. A null string
            // becomes an empty entry, and enums give their names. Numbers are formatted with the
            // current culture, so 1.5 may read "1,5".
            foreach (PropertyInfo info in value.GetType().GetProperties())
            {
                if (info.CanRead && info.GetIndexParameters().Length == 0 && (info.PropertyType == typeof(string) ||
                    info.PropertyType.IsPrimitive || info.PropertyType.IsEnum))
                    nv.Add(info.Name, Convert.ToString(info.GetValue(value, null)));
            }

            return nv;
        }

        public override object To(object Context, NameValueCollection value)
        {
            throw new NotImplementedException();
        }
    }
}

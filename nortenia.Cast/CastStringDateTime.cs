/*
 * Parses and formats DateTime text using the format passed as a non-empty string Context, or else
 * the current culture's universal sortable pattern. Both directions use the invariant culture.
 */
using System;
using System.Diagnostics;
using System.Linq.Expressions;
using System.Globalization;
using System.ComponentModel.Design;
using System.Threading;

namespace nortenia.Cast
{
    using DebuggerNonUserCode = DebuggerNonUserCodeAttribute;
    using DebuggerStep = DebuggerStepThroughAttribute;
    using DebuggerHidden = DebuggerHiddenAttribute;
  
    public class CastStringDateTime: CastConverter<string, DateTime>
    {
        public override DateTime From(object Context, string value)
        {
            string format;

            if (Context != null && Context is string && !string.IsNullOrEmpty((string)Context))
                format = Context.ToString();
            else
                format = Thread.CurrentThread.CurrentCulture.
                         DateTimeFormat.UniversalSortableDateTimePattern;

            // A null or empty input is replaced by DateTime.MinValue written in the same format,
            // so it parses back to MinValue. Text that does not match the format throws
            // FormatException.
            return DateTime.ParseExact(
                            string.IsNullOrEmpty(value)? DateTime.MinValue.ToString(format, CultureInfo.InvariantCulture):value,
                            format,
                            CultureInfo.InvariantCulture);
        }

        public override string To(object Context, DateTime value)
        {
            string format;

            if (Context != null && Context is string && !string.IsNullOrEmpty((string)Context))
                format = Context.ToString();
            else
                format = Thread.CurrentThread.CurrentCulture.
                         DateTimeFormat.UniversalSortableDateTimePattern;

            return value.ToString(format, CultureInfo.InvariantCulture);
        }
    }
}

/*
 * Checks that the Verbatim Converters run a registered converter in both directions. Here both
 * directions are Convert overloads, told apart by parameter type.
 */
using System.Globalization;
using Verbatim.CustomConverters;
using Xunit;

namespace nortenia.Tests
{
    public class VerbatimConvertersTests
    {
        class IntText : Converter<int, string>
        {
            public override string Convert(int value, object parameter, CultureInfo culture) { return value.ToString(culture); }
            public override int Convert(string value, object parameter, CultureInfo culture) { return int.Parse(value, culture); }
        }

        [Fact]
        public void RegisteredConverterWorksBothWaysAndUnknownPairGivesDefault()
        {
            var converters = new Converters();
            converters.Register(new IntText());

            Assert.Equal("42", converters.Convert<int, string>(42));
            Assert.Equal(42, converters.Convert<string, int>("42"));
            // No converter is registered for double to int, so the result is default(int), which
            // is 0, and not a rounded 1.5.
            Assert.Equal(0, converters.Convert<double, int>(1.5));
        }
    }
}

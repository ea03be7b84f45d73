/*
 * Exercises the nortenia.Cast converters. It covers the generic CastConverter.Cast lookup by
 * source and target type, and enum converters to and from byte, int, long, sbyte and string. It
 * also covers CastStringDateTime with and without a format context, CastPropertyCollection turning
 * an object's properties into a NameValueCollection, and the TypeConverter surface of
 * CastStringDateTime. Each test builds its own converters.
 */
using System;
using System.Collections.Generic;
using System.Collections.Specialized;
using System.ComponentModel;
using nortenia.Cast;
using Xunit;

namespace nortenia.Tests
{
    /// <summary>
    /// Small is byte-backed and Wide is long-backed, so the byte and long enum converters get a
    /// matching underlying type. B = 7 and Green = 2 make a numeric cast differ from the member's
    /// position.
    /// </summary>
    public enum Small : byte { A, B = 7 }
    public enum Color { Red, Green = 2 }
    public enum Wide : long { Far = 5000000000 }

    public class CastTests
    {
        [Fact]
        public void CastsStringToDateTimeAndBackThroughTheSameConverter()
        {
            // The first argument is the context; with null, the Z-suffixed text parses to the same
            // wall-clock values that the assertion builds.
            var date = CastConverter.Cast<string, DateTime>(null, "2024-03-05 10:20:30Z");
            Assert.Equal(new DateTime(2024, 3, 5, 10, 20, 30), date);
            // No DateTime to string converter is registered: the way back is CastStringDateTime.To.
            Assert.Equal("2024-03-05 10:20:30Z", CastConverter.Cast<DateTime, string>(null, date));
        }

        [Fact]
        public void PairWithoutConverterThrows()
        {
            // Guid to Uri has no converter, and Cast reports that with NotImplementedException
            // rather than a default value.
            Assert.Throws<NotImplementedException>(() => CastConverter.Cast<Guid, Uri>(null, Guid.Empty));
        }

        [Fact]
        public void EnumCastsGoBothWays()
        {
            Assert.Equal((byte)7, new CastEnumByte<Small>().From(Small.B));
            Assert.Equal(Small.B, new CastEnumByte<Small>().To((byte)7));
            Assert.Equal(2, new CastEnumInt<Color>().From(Color.Green));
            Assert.Equal(Color.Green, new CastEnumInt<Color>().To(2));
            Assert.Equal("Green", new CastEnumString<Color>().From(Color.Green));
            Assert.Equal(Color.Green, new CastEnumString<Color>().To("Green"));

            // These are the nortenia.Cast.Enums versions. 5000000000 is beyond int range, so the
            // long converter must carry the full 64-bit value both ways.
            Assert.Equal((byte)7, new nortenia.Cast.Enums.CastEnumByte<Small>().From(Small.B));
            Assert.Equal(5000000000L, new nortenia.Cast.Enums.CastEnumLong<Wide>().From(Wide.Far));
            Assert.Equal(Wide.Far, new nortenia.Cast.Enums.CastEnumLong<Wide>().To(5000000000L));
            Assert.Equal(Color.Green, new nortenia.Cast.Enums.CastEnumString<Color>().To("Green"));
            // Green's value 2 fits in an sbyte, so the InvalidCastException comes from Color being
            // int-backed, not from the value's range.
            Assert.Throws<InvalidCastException>(() => new nortenia.Cast.Enums.CastEnumSbyte<Color>().From(Color.Green));
        }

        [Fact]
        public void StringDateTimeUsesTheFormatContext()
        {
            var converter = new CastStringDateTime();
            // The context is the format string, so "dd/MM/yyyy" reads the 05 as the day and the 03
            // as the month, and To writes it back the same way.
            Assert.Equal(new DateTime(2024, 3, 5), converter.From("dd/MM/yyyy", "05/03/2024"));
            Assert.Equal("05/03/2024", converter.To("dd/MM/yyyy", new DateTime(2024, 3, 5)));
            // Empty text yields DateTime.MinValue instead of throwing.
            Assert.Equal(DateTime.MinValue, converter.From("dd/MM/yyyy", ""));
        }

        [Fact]
        public void PropertyCollectionKeepsStringPrimitiveAndEnumProperties()
        {
            // The string and the int are kept, and the int is written as "3". The enum is written
            // by its member name. The DateTime is neither string, primitive nor enum, so it is
            // left out and reads back as null.
            NameValueCollection values = new CastPropertyCollection().From(new { Name = "Ann", Age = 3, Color = Color.Green, Born = DateTime.Today });
            Assert.Equal("Ann", values["Name"]);
            Assert.Equal("3", values["Age"]);
            Assert.Equal("Green", values["Color"]);
            Assert.Null(values["Born"]);
        }

        [Fact]
        public void PropertyCollectionSkipsIndexers()
        {
            // List<string> exposes Count and an indexer named Item; Count is written as "2" and
            // the indexer is skipped.
            NameValueCollection values = new CastPropertyCollection().From(new List<string> { "a", "b" });
            Assert.Equal("2", values["Count"]);
            Assert.Null(values["Item"]);
        }

        [Fact]
        public void TypeConverterFormConvertsToTheTypeItApproves()
        {
            // Through the base TypeConverter reference, the same pair works via ConvertFrom and
            // ConvertTo. CanConvertTo approves only string, the other side of its string/DateTime
            // pair.
            TypeConverter converter = new CastStringDateTime();
            var date = new DateTime(2024, 3, 5, 10, 20, 30);
            Assert.Equal(date, converter.ConvertFrom("2024-03-05 10:20:30Z"));
            Assert.True(converter.CanConvertTo(typeof(string)));
            Assert.False(converter.CanConvertTo(typeof(DateTime)));
            Assert.Equal("2024-03-05 10:20:30Z", converter.ConvertTo(date, typeof(string)));
        }
    }
}

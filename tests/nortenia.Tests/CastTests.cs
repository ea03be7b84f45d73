using System;
using nortenia.Cast;
using Xunit;

namespace nortenia.Tests
{
    public class CastTests
    {
        [Fact]
        public void CastsStringToDateTimeAndBackThroughTheSameConverter()
        {
            var date = CastConverter.Cast<string, DateTime>(null, "2024-03-05 10:20:30Z");
            Assert.Equal(new DateTime(2024, 3, 5, 10, 20, 30), date);
            // No DateTime to string converter is registered: the way back is CastStringDateTime.To.
            Assert.Equal("2024-03-05 10:20:30Z", CastConverter.Cast<DateTime, string>(null, date));
        }

        [Fact]
        public void PairWithoutConverterThrows()
        {
            Assert.Throws<NotImplementedException>(() => CastConverter.Cast<Guid, Uri>(null, Guid.Empty));
        }
    }
}

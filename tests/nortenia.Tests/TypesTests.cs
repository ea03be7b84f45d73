using System.Collections.Generic;
using nortenia.Types;
using Xunit;

namespace nortenia.Tests
{
    public class TypesTests
    {
        [Fact]
        public void AnalysesGenericAssemblyQualifiedName()
        {
            var expression = BuildTypeExpression.Analyse(typeof(Dictionary<string, int>).AssemblyQualifiedName);

            Assert.Equal("Dictionary<String, Int32>", expression.ToString(false));
            Assert.Equal("System.Collections.Generic.Dictionary<System.String, System.Int32>", expression.ToString());
            Assert.Equal(typeof(Dictionary<string, int>), expression.Evaluate());
        }
    }
}

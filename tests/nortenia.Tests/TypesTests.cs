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

        [Fact]
        public void CheckPassesEveryNodeToTheResolver()
        {
            List<BuildTypeExpression> errors;
            var expression = BuildTypeExpression.Analyse(typeof(Dictionary<string, List<int>>));
            Assert.False(expression.Check(e => e.Name == "Int32" ? e : null, out errors));
            Assert.Equal("Int32", Assert.Single(errors).Name);
        }
    }
}

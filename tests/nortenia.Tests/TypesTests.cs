/*
 * Checks that BuildTypeExpression parses a Type or an assembly-qualified name into a tree of type
 * nodes. The tree prints with short or full names, rebuilds the same Type through Evaluate, and
 * reproduces the assembly-qualified name. Cases cover generic arguments, nested types, arrays of
 * one or two dimensions and an open generic definition.
 */
using System;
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
            // The resolver returns the node only for Int32 and null for every other node. Check
            // then returns false and lists that single Int32 node in errors.
            Assert.False(expression.Check(e => e.Name == "Int32" ? e : null, out errors));
            Assert.Equal("Int32", Assert.Single(errors).Name);
        }

        [Fact]
        public void AnalysesNestedAndArrayTypes()
        {
            // Environment.SpecialFolder is a nested enum. The other types place one- and
            // two-dimensional arrays both inside and around generic arguments.
            foreach (var type in new[] { typeof(Environment.SpecialFolder), typeof(int[]), typeof(List<int[]>), typeof(Dictionary<Uri[,], string>), typeof(List<int>[,]), typeof(Dictionary<List<int>[], string>) })
            {
                var expression = BuildTypeExpression.Analyse(type);
                Assert.Equal(type, expression.Evaluate());
                Assert.Equal(type.AssemblyQualifiedName, expression.AssemblyQualifiedName);
            }
            Assert.Equal("Uri[,]", BuildTypeExpression.Analyse(typeof(Uri[,])).ToString(false));
            Assert.Equal("List<Int32>[,]", BuildTypeExpression.Analyse(typeof(List<int>[,])).ToString(false));
        }

        [Fact]
        public void EvaluatesAnOpenGenericTypeDefinition()
        {
            Assert.Equal(typeof(List<>), BuildTypeExpression.Analyse(typeof(List<>)).Evaluate());
        }

        [Fact]
        public void KeepsTheArgumentsAndSuffixesOfANestedGenericWithoutAssemblyName()
        {
            // Generic arguments written without an assembly name still evaluate. The trailing ",
            // mscorlib" below must come back exactly as written.
            var expression = BuildTypeExpression.Analyse("System.Collections.Generic.Dictionary`2[[System.Collections.Generic.List`1[[System.Int32]]],[System.String]]");
            Assert.Equal(typeof(Dictionary<List<int>, string>), expression.Evaluate());

            const string name = "System.Collections.Generic.List`1[[System.Collections.Generic.List`1[[System.Int32]]]], mscorlib";
            Assert.Equal(name, BuildTypeExpression.Analyse(name).AssemblyQualifiedName);
        }
    }
}

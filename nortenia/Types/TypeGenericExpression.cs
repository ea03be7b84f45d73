namespace nortenia.Types
{
    using System;
    using System.Diagnostics;
    using System.Text.RegularExpressions;

    /// <summary>
    /// A generic type expression that reads its arguments from the shared analyzer.
    /// </summary>
    [Serializable]
    public class TypeGenericExpression : TypeExpression
    {
        [DebuggerStepThrough]
        public TypeGenericExpression(BuildTypeExpression expression) : base(expression)
        {
        }

        /// <summary>
        /// Consumes tokens until every expected argument is read or the input ends.
        /// </summary>
        protected internal override void Parse()
        {
            // The assembly part of this type's name sits at the bracket depth where the name ends;
            // a token at another depth (the next argument of an outer type, or its assembly part)
            // is left to the outer type.
            Match name = base._lexicalAnalyzer.CurrentMatch;
            int depth = base._lexicalAnalyzer.Depth(name.Index + name.Length);
            while (TokenType.EndOfFile != base._lexicalAnalyzer.MoveNext())
            {
                this.ExpressionValue = base.GetExpression();
                // Only the first Generic arguments are kept, so extra tokens are never added.
                if (base.Generic > base.Liste.Count)
                {
                    this.Add(this.ExpressionValue);
                }
                // Parses the argument before the count is checked, so nested generics consume
                // their own tokens first.
                this.ExpressionValue.Parse();
                if ((base.Generic > 0) && (base.Generic == base.Liste.Count))
                {
                    // Reads one more token and appends its text as the closing part of the name,
                    // when it is this type's assembly part.
                    Match next = base._lexicalAnalyzer.CurrentMatch.NextMatch();
                    if (next.Success && base._lexicalAnalyzer.Depth(next.Index) == depth)
                    {
                        base._lexicalAnalyzer.MoveNext();
                        this.TypeName = this.TypeName + base._lexicalAnalyzer.Value;
                    }
                    return;
                }
            }
        }
    }
}

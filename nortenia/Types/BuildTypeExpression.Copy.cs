/*
 * Holds the state shared while a type expression is built from a type name: the name being
 * rebuilt, the lexical analyzer walking it, the generic arity and the child expressions collected.
 * GetExpression picks a generic expression when the analyzer's current token carries an arity. Add
 * records a child, and a generic child also rewrites TypeName with the bracketed argument list.
 */
namespace nortenia.Types
{
    using System;
    using System.Collections.Generic;
    using System.Diagnostics;

    [Serializable, DebuggerStepThrough]
    public class BuildTypeExpression
    {
        protected LexicalAnalyzer _lexicalAnalyzer;
        protected List<BuildTypeExpression> Liste = new List<BuildTypeExpression>();
        protected TypeExpression ExpressionValue;
        public int Generic = 0;
        public string TypeName;

        /// <summary>
        /// Shares the parent's analyzer, so parent and child read one token position; Liste starts
        /// empty and ExpressionValue starts null in the copy.
        /// </summary>
        public BuildTypeExpression(BuildTypeExpression expression)
        {
            this.TypeName = expression.TypeName;
            this._lexicalAnalyzer = expression._lexicalAnalyzer;
            this.Generic = expression.Generic;
        }

        public BuildTypeExpression(string expression)
        {
            this.TypeName = expression;
            this._lexicalAnalyzer = new LexicalAnalyzer(expression);
        }

        protected void Add(TypeExpression ExpressionValue)
        {
            this.Liste.Add(ExpressionValue);
            // A non-generic child is only recorded in Liste and leaves TypeName unchanged.
            TypeGenericExpression genericExpression = ExpressionValue as TypeGenericExpression;
            if (genericExpression != null)
            {
                // Joins every argument collected so far, e.g. two arguments "A" and "B" give
                // "[[A], [B]]" appended to the name without the arguments appended before.
                int arguments = this.TypeName.IndexOf("[[");
                this.TypeName = (arguments == -1 ? this.TypeName : this.TypeName.Substring(0, arguments)) + "[[" + string.Join("], [", this.Liste.ConvertAll<string>(x => x.TypeName).ToArray()) + "]]";
            }
        }

        protected TypeExpression GetExpression()
        {
            // A current token containing `2 has arity 2 and so yields a TypeGenericExpression.
            return (!(this._lexicalAnalyzer.Generic > 0) ? new TypeExpression(this) : new TypeGenericExpression(this));
        }
    }
}

/*
 * A type expression whose Parse does nothing; TypeGenericExpression overrides Parse to read the
 * generic arguments.
 */
namespace nortenia.Types
{
    using System;
    using System.Diagnostics;

    [Serializable]
    public class TypeExpression : BuildTypeExpression
    {
        [DebuggerStepThrough]
        public TypeExpression(BuildTypeExpression expression) : base(expression)
        {
        }

        protected internal virtual void Parse()
        {
        }
    }
}

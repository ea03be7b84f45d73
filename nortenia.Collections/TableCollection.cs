using System;
using System.Linq.Expressions;

namespace nortenia.Collections
{
    public class TableCollection
    {
        /// <summary>
        /// Return the name of the properties in a strongly typed way.
        /// don not use on a anonymous type.
        /// </summary>
        /// <typeparam name="T1"></typeparam>
        /// <typeparam name="T2"></typeparam>
        /// <param name="expression">Shortcut syntax of a System.Linq.Expressions.Expression</param>
        /// <returns></returns>
        protected internal static string GetNameProperty<T1, T2>(Expression<Func<T1, T2>> expression)
        {
            // For i => i.Name this returns "Name".
            if (expression.Body.NodeType == ExpressionType.MemberAccess)
                return (((MemberExpression)expression.Body).Member).Name;
            // For a call body such as i => i.GetCode() the method name "GetCode" is returned.
            if (expression.Body.NodeType == ExpressionType.Call)
                return (((MethodCallExpression)expression.Body).Method).Name;
            // Any other body, such as a conversion or a constant, throws.
            throw new NotImplementedException("GetNameProperty : " + expression.NodeType.ToString());
        }

    }

}

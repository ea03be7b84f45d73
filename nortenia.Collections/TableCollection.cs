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
        /// <param name="k">Shortcut syntax of a System.Linq.Expressions.Expression</param>
        /// <returns></returns>
        protected internal static string GetNameProperty<T1, T2>(Expression<Func<T1, T2>> k)
        {
            // For i => i.Name this returns "Name".
            if (k.Body.NodeType == ExpressionType.MemberAccess)
                return (((MemberExpression)k.Body).Member).Name;
            // For a call body such as i => i.GetCode() the method name "GetCode" is returned.
            if (k.Body.NodeType == ExpressionType.Call)
                return (((MethodCallExpression)k.Body).Method).Name;
            // Any other body, such as a conversion or a constant, throws.
            throw new NotImplementedException("GetNameProperty : " + k.NodeType.ToString());
        }

    }

}

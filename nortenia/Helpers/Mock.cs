/*
 * Holds property values in a dictionary keyed by property name instead of on a T object. Bag<T>
 * stores the values, and Mock<T,U> binds one property expression to a bag so that Value reads and
 * writes that entry. Mocks made from the same bag share its values.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;
using System.Reflection;

namespace nortenia.Helpers
{
    public class Mock <T,U>
    {
        private Bag<T> _bag;
        private Expression<Func<T,U>> _property;

        public Mock(Expression<Func<T,U>> property,Bag<T> bag)
        {
            _property = property;
            _bag = bag;

        }

        public U Value {
            get {
                return _bag.Get(_property);
            }
            set {

                _bag.Set<U>(_property, value);
            } }
    }
    public class Bag<T>
    {
        private Dictionary<string, Object> _dic = new Dictionary<string, Object>();
        
        public Bag()
        {

        }
        internal Bag<T> Set<U>(Expression<Func<T,U>> property, U value)
        {
            string name = GetPropertyName(property);

            if (_dic.ContainsKey(name))
                _dic[name] = value;
            else
                _dic.Add(name, value);
            return this;
        }
        /// <summary>
        /// The lambda body must be a direct property access such as x =&gt; x.Name. Only the last
        /// member is used, so x =&gt; x.Address.City and x =&gt; x.City share the key City.
        /// </summary>
        private static string GetPropertyName<U>(Expression<Func<T, U>> property)
        {
            var memberExpression = (MemberExpression)property.Body;
            return (memberExpression.Member as PropertyInfo).Name;
        }

        internal U Get<U>(Expression<Func<T,U>> property)
        {
            string name = GetPropertyName(property);

            // A property never set reads as default(U), such as 0 for int.
            if (_dic.ContainsKey(name))
                return (U)_dic[name];
            else
                return default(U);
        }
        
        public Mock<T,U> Item<U>(Expression<Func<T, U>> property)
        {
            return new Mock<T, U>(property , this);

        }
    }
}

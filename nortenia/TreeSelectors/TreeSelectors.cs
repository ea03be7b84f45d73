/*
 * Stores values by property name in a dictionary instead of on real objects. Bag<T> keys each
 * entry by the property named in a lambda such as x => x.Name, and Mock<T,U> binds one such lambda
 * to a bag so its Value getter and setter read and write that entry.
 */
using System;
using System.Collections.Generic;
using System.Linq.Expressions;

namespace TreeSelectors
{

    public class Mock<T, U>
    {
        Bag<T> _bag;
        Expression<Func<T, U>> _property;
        public Mock(Expression<Func<T, U>> property, Bag<T> bag)
        {
            _property = property;
            _bag = bag;
        }

        public U Value
        {
            get
            {
                return _bag.Get(_property);
            }
            set
            {
                _bag.Set(_property, value);
            }
        }
    }
    public class Bag<T>
    {
        Dictionary<string, object> _dic = new Dictionary<string, object>();
        internal Bag<T> Set<U>(Expression<Func<T, U>> property, U value)
        {
            var name = GetPropertyName(property);
            if (_dic.ContainsKey(name))
                _dic[name] = value;
            else
                _dic.Add(name, value);

            return this;
        }

        static string GetPropertyName<U>(Expression<Func<T, U>> property)
        {
            // The lambda body must be a direct property access; other bodies make the cast or the
            // Name read throw.
            var expr = (MemberExpression)property.Body;
            return (expr.Member as System.Reflection.PropertyInfo).Name;
        }
        internal U Get<U>(Expression<Func<T, U>> property)
        {
            // Keys are bare property names, so x.Address.Name and x.Name share one entry; an unset
            // name gives default(U).
            var name = GetPropertyName(property);
            if (_dic.ContainsKey(name))
                return (U)_dic[name];

            return default(U);
        }

        public Mock<T, U> Item<U>(Expression<Func<T, U>> property)
        {
            // Each call makes a new Mock, but mocks for the same property on one bag share one
            // value.
            var mock = new Mock<T, U>(property, this);
            return mock;
        }
    }
}

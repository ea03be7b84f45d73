/*
 * Keeps process-wide shared objects in static fields and searches the configuration section held
 * in InstanceSection for elements of a requested type. GetSection runs TestProperty over that
 * section, which enumerates collections and reflects over properties, recursing into nested
 * configuration elements and yielding every value of type T it meets.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Configuration;
using System.Reflection;

namespace nortenia.Factories.Facades
{
    public static class Factory
    {
        public static IEnumerable<T> GetSection<T>() where T : ConfigurationElement
        {
            // Since this is an iterator, the null check and both exceptions run only when the
            // caller starts enumerating, not when GetSection is called.
            if (InstanceSection == null) throw new MissingFieldException("Toolkit.Factories.Facades.Factories.InstanceSection is null");
            bool ok = false;
            using (var item = TestProperty<T>(InstanceSection).GetEnumerator())
            {
                while (item.MoveNext())
                {
                    var property = item.Current;
                    if (!ok) ok = true;
                    yield return property;

                }
                // Reached only after the whole tree was walked with nothing yielded; a property of
                // type T whose value is null is still yielded as null and counts as found.
                if (!ok) throw new MissingConfigurationException<T>();
            }
        }

        /// <summary>
        /// Walks collections item by item, then the object's properties, recursing into each value
        /// that is a configuration element.
        /// </summary>
        private static IEnumerable<T> TestProperty<T>(object instance)
        {

            if (instance is IEnumerable)
            {
                foreach (var t in (IEnumerable)instance)
                {
                    // A matching item is yielded and then still searched, so its own nested
                    // matches follow it.
                    if ((t is T) || (t.GetType().IsSubclassOf(typeof(T))))
                        yield return (T)t;
                    using (var item = TestProperty<T>(t).GetEnumerator())
                    {
                        while (item.MoveNext())
                        {
                            var property = item.Current;
                            yield return property;
                        }
                    }
                }
                // A collection's own properties are not examined, only its items.
                yield break;
            }




            foreach (var p in instance.GetType().GetProperties())
            {
                // Matches on the declared property type, so a T held in a property typed as a base
                // class of T is not yielded here.
                if (object.Equals(typeof(T), p.PropertyType) || (p.PropertyType.IsSubclassOf(typeof(T))))
                    yield return (T)p.GetValue(instance, null);
            }

            // Runs after the first loop, so an object's direct matches come before any found
            // deeper.
            foreach (var p in instance.GetType().GetProperties())
            {

                // Only configuration elements are searched further, so a null value and references
                // out of the element tree, such as CurrentConfiguration, are not followed.
                var value = typeof(ConfigurationElement).IsAssignableFrom(p.PropertyType) ? p.GetValue(instance, null) : null;
                if (value != null)
                    foreach (var v in TestProperty<T>(value))
                        yield return v;
            }



        }
        public static Ioc Ioc = new Ioc();
        public static ConfigurationSection InstanceSection;
        public static FactoryResolvedByNamespace IocResolvedByNamespace = new FactoryResolvedByNamespace();
        public static IocDelegate Delegate = new IocDelegate();
    }
}

/*
 * Finds an implementation for a requested type by asking each registered ResolveNamespaces in
 * turn, then caches the first hit in a private Ioc so later lookups for that type skip the search.
 */
using System;
using System.Collections.Generic;

namespace nortenia.Factories.Facades
{
    public class FactoryResolvedByNamespace
    {
        private Ioc _lst = new Ioc();
        internal Dictionary<Type, ResolveNamespaces> Assemblies { get; set; }
        internal FactoryResolvedByNamespace() {
            Assemblies = new Dictionary<Type, ResolveNamespaces>();
        }

        public void AddAssemblies(params Type[] types)
        {
            foreach (var type in types)
            {
                // Types earlier in the same call stay added when a later duplicate throws.
                if (Assemblies.ContainsKey(type)) throw new Exception("Error duplicate namespace");
                Assemblies.Add(type, new ResolveNamespaces(type));
            }
        }

        public T GetInstanceOf<T>()
        {
            // Returns default(T), null for reference types, when no resolver finds a type.
            if (Exists<T>()) return _lst.GetInstanceOfType<T>(typeof(T));
            return default(T);
        }


        public bool Exists<T>()
        {

            if (_lst.Exists(typeof(T))) return true;
            // Dictionary order is not specified, so when several resolvers match, which one wins
            // is not fixed.
            foreach (var ns in Assemblies)
            {
                Type targetType = ns.Value.Resolve<T>();
                if (targetType != null)
                {
                    _lst.RegisterType(typeof(T), targetType);
                    return true;
                }
            }
            return false;
        }


    }
}

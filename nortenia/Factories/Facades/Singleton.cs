/*
 * Keeps one shared instance per type argument T, either created on first request or supplied by
 * the caller. Because each constructed Singleton<T> has its own static fields, its dictionary only
 * ever holds the key typeof(T).
 */
using System;

using System.Collections.Generic;
using System.Configuration.Provider;

namespace nortenia.Factories.Facades
{
    public sealed class Singleton<T>
    {
        private Singleton()
        { }

        private static Dictionary<Type, object> instances = new Dictionary<Type, object>();
        private static readonly object instanceLock = new Object();

        public static T GetInstance(params object[] args)
        {
            Type type = typeof(T);

            // These are rejected up front, even when SetInstance has already stored an object for
            // an interface or abstract T.
            if (type.IsAbstract || type.IsInterface)
                throw new Exception("Error interface or abstract class not supported for create an instance.");

            // Only the first creating call uses args; later calls return the cached object and
            // ignore theirs.
            if (!instances.ContainsKey(type))
            {
                lock (instanceLock)
                {
                    if (!instances.ContainsKey(type))
                        instances.Add(type, Activator.CreateInstance(typeof(T), args));
                }
            }
            return (T)instances[type];
        }

        public static void SetInstance(T obj)
        {
            Type type = typeof(T);

            // Both branches end the same way: obj is stored for T, replacing any earlier instance.
            if (!instances.ContainsKey(type))
            {
                lock (instanceLock)
                {
                    if (!instances.ContainsKey(type))
                        instances.Add(type, obj);
                    else
                        instances[type] = obj;
                }
            }
            else
            {
                lock (instanceLock)
                {
                    instances[type] = obj;
                }
            }
        }

        public static bool IsInitialized()
        {
            return instances.ContainsKey(typeof(T));
        }
    }
}

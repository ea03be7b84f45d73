/*
 * Maps interface types to implementation types and builds instances of them by reflection. Entries
 * are keyed by the interface's full name, or by that name plus ":" and a context, so plain and
 * contextual registrations of one interface sit side by side. Registering only adds new keys and
 * replacing only changes existing ones. Lookups and instance creation throw when the key is
 * missing.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel.DataAnnotations;

namespace nortenia.Factories.Facades
{
    public class Ioc
    {
        //---------------------------------------------------
        // Variables
        //---------------------------------------------------
        private Dictionary<string, Type> _lst = new Dictionary<string, Type>();

        //---------------------------------------------------
        // Fonctions
        //---------------------------------------------------
        public void RegisterType(Type Interface, Type TypeFacade)
        {
            // The outer check skips the lock for known keys, and the check inside the lock stops
            // two threads adding the same key; a second registration of a key is ignored, so the
            // first type stays.
            if (!Exists(Interface))
            {
                lock (_lst)
                {
                    if (!_lst.ContainsKey(Interface.FullName))
                        _lst.Add(Interface.FullName, TypeFacade);
                }
            }
        }

        public void RegisterType(string context, Type Interface, Type TypeFacade)
        {
            if (!Exists(context, Interface))
            {
                lock (_lst)
                {
                    // Example: context "trace" with IDbConnection gives the key
                    // System.Data.IDbConnection:trace.
                    if (!_lst.ContainsKey(Interface.FullName+":"+context))
                        _lst.Add(Interface.FullName+":"+context, TypeFacade);
                }
            }
        }

        /// <summary>
        /// Unlike RegisterType, this throws when the interface has no plain registration instead of
        /// adding one.
        /// </summary>
        public void ReplaceType(Type Interface, Type TypeFacade)
        {
            if (Exists(Interface))
            {
                lock (_lst)
                {
                    _lst[Interface.FullName] = TypeFacade;
                }
            }
            else
                throw new Exception("Le type " + Interface.FullName + "n'existe pas dans la Facade Factory");
        }

        public void ReplaceType(string context, Type Interface, Type TypeFacade)
        {
            if (Exists(context, Interface))
            {
                lock (_lst)
                {
                    _lst[Interface.FullName+":"+context] = TypeFacade;
                }
            }
            else
                throw new Exception("Le type " + Interface.FullName + "n'existe pas dans la Facade Factory");
        }

        /// <summary>
        ///  attention n'est valide que si il n'y a pas de multiple déclinaison par contexte
        /// </summary>
        public Type GetType(Type Interface)
        {
            // Reads only the registration without context; throws KeyNotFoundException when the
            // interface was never registered. Reads take the lock that registrations take.
            lock (_lst) return _lst[Interface.FullName];
        }

        /// <summary>
        /// Looks only at the contextual key, with no fall back to the plain registration, and
        /// throws KeyNotFoundException when that key is absent.
        /// </summary>
        public Type GetType(string context, Type Interface)
        {
            lock (_lst) return _lst[Interface.FullName + ":" + context];
        }

        public T GetInstanceOfType<T>(Type Interface)
        {
            // Null is passed as the argument array, so Activator uses the public parameterless
            // constructor.
            return GetInstanceOfType<T>(Interface, null);
        }


        public T GetInstanceOfType<T>(Type Interface, params object[] args)
        {
            // The cast throws InvalidCastException when the registered type is not assignable to
            // T.
            return (T)Activator.CreateInstance(GetType(Interface), args);
        }

        public T GetInstanceOfType<T>(string context, Type Interface)
        {
            return GetInstanceOfType<T>(context, Interface, (object[])null);
        }


        public T GetInstanceOfType<T>(string context, Type Interface,  params object[] args)
        {
            return (T)Activator.CreateInstance(GetType(context, Interface), args);
        }

        public bool Exists(Type Interface)
        {
            lock (_lst) return _lst.ContainsKey(Interface.FullName);
        }

        public bool Exists(string context, Type Interface)
        {
            lock (_lst) return _lst.ContainsKey(Interface.FullName + ":" + context);
        }

        public void Clear()
        {
            lock (_lst) _lst.Clear();
        }
    }
}

/*
 * Reflection helpers for reaching members a type does not expose publicly. Argument lists are
 * passed as an object whose property values are paired by position with method parameters, in the
 * order GetProperties returns them. WriteProperty, ReadProperty and all three Invoke methods
 * search only non-public instance members of the runtime type, so a public member of that name is
 * never matched. Nothing is cached; each call reflects again.
 */
using System;
using System.Collections;
using System.Linq;
using System.Collections.Generic;
using System.Reflection;
using nortenia.Helpers;

namespace nortenia.Editor.Configuration.Templates.Boxs
{
	public static class AccessPrivateProperties
    {

        /// <summary>
        /// Keeps methods whose parameter count equals the number of properties on parameters and
        /// whose i-th parameter type passes TypeHelper.IsOfType against the Type held by the i-th
        /// property. For example, new { a = typeof(string), b = typeof(int) } keeps only
        /// two-parameter methods, checked against string and then int, and an object with no
        /// properties keeps only parameterless methods. As an iterator, nothing runs until the
        /// result is enumerated, not even reading parameters.
        /// </summary>
        public static IEnumerable<MethodInfo> Where(this IEnumerable<MethodInfo> list, object parameters)
        {
            List<Type> types = new List<Type>();
            var props = parameters.GetType().GetProperties();
            foreach (var property in props)
            {
                // Every property value must be a Type; any other value makes this cast throw
                // during enumeration.
                types.Add((Type)property.GetValue(parameters, null));
            }
            foreach(MethodInfo method in list)
            {
                ParameterInfo[] p = method.GetParameters();
                if(p.Length == props.Length)
                {
                    bool test = true;
                    for (int i = 0; i < props.Length; i++)
                    {
                        if (!nortenia.Helpers.TypeHelper.IsOfType(p[i].ParameterType,types[i]))
                        {
                            test = false;
                        }

                    }
                    if (test)
                    {
                        yield return method;
                    }
                }
            }

        }

        /// <summary>
        /// Yields, in order, the type's public methods with the exact name, then its non-public
        /// instance ones, then public methods of its direct base unless that base is object;
        /// nothing higher up is searched.
        /// </summary>
        private static IEnumerable<MethodInfo> GetMethods(Type type, string methodName)
        {
            foreach (var method in type.GetMethods())
            {
                if (method.Name == methodName)
                {
                    yield return method;
                }
            }
            var nonPublicMethods = type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod);
            foreach (var method in nonPublicMethods)
            {
                if (method.Name == methodName)
                {
                    yield return method;
                }
            }
            var baseType = type.BaseType;
            if (baseType != typeof(object))
            {
                // A public method inherited from the base is already returned by
                // type.GetMethods(), so it can appear twice in the result.
                var baseMethods = baseType.GetMethods();
                foreach (var method in baseMethods)
                {
                    if (method.Name == methodName)
                    {
                        yield return method;
                    }
                }
            }

        }
        /// <summary>
        /// Same three-stage search as GetMethods, applied to properties, with the same possible
        /// duplicates from the base type.
        /// </summary>
        private static IEnumerable<PropertyInfo> GetProperties(Type type, string propertyName)
        {
            foreach (var property in type.GetProperties())
            {
                if (property.Name == propertyName)
                {
                    yield return property;
                }
            }
            var nonPublicProperties = type.GetProperties(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod);
            foreach (var property in nonPublicProperties)
            {
                if (property.Name == propertyName)
                {
                    yield return property;
                }
            }
            var baseType = type.BaseType;
            if(baseType != typeof(object))
            {
                var baseProperties = baseType.GetProperties();
                foreach (var property in baseProperties)
                {
                    if (property.Name == propertyName)
                    {
                        yield return property;
                    }
                }
            }

        }
        /// <summary>
        /// Materialises every candidate, so the caller gets all overloads sharing the name, or an
        /// empty list when none exist.
        /// </summary>
        public static List<MethodInfo> GetMethod(object o, string methodName)
        {
            return GetMethods(o.GetType(), methodName).ToList();
        }
        public static List<PropertyInfo> GetProperties(object o, string propertyName)
        {
            return GetProperties(o.GetType(), propertyName).ToList();
        }
        /// <summary>
        /// First throws InvalidOperationException when name is a public property or no property at
        /// all. GetSetMethod(true) accepts a non-public setter, but returns null for a property
        /// without one.
        /// </summary>
        public static void WriteProperty<T>(string name, T obj, object value)
        {
            Type type = obj.GetType();
            PropertyInfo property = ((type.GetProperties(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod)).Where(c => c.Name == name)).First();
            var setter = property.GetSetMethod(true);
            setter.Invoke(obj, new object[] { value });
        }
        /// <summary>
        /// Same lookup and failure cases as WriteProperty, reading through the getter even when it
        /// is non-public and returning the value as object.
        /// </summary>
        public static object ReadProperty<T>(string name, T obj)
        {
            Type type = obj.GetType();
            PropertyInfo property = ((type.GetProperties(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod)).Where(c => c.Name == name)).First();
            var getter = property.GetGetMethod(true);
            return getter.Invoke(obj, null);
        }
        /// <summary>
        /// Returns, without calling it, the first non-public instance method on obj's runtime type
        /// that matches method. A match needs the same name, return type and parameter count, and
        /// then, position by position, the same parameter type, name and out/in/optional flags.
        /// Returns null when nothing matches.
        /// </summary>
        public static MethodInfo Invoke<T>(MethodInfo method, T obj)
        {
            Type type = obj.GetType();
            var methods = ((type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod)).Where(c => c.Name == method.Name && c.ReturnType == method.ReturnType && c.GetParameters().Length == method.GetParameters().Length)).ToList();
            foreach (var candidate in methods)
            {
                var parameters = candidate.GetParameters();
                var methodParameters = method.GetParameters();
                if (parameters.Length == 0)
                {
                    return candidate;
                }
                bool test = true;
                for (int i = 0; i < parameters.Length; i++)
                {
                    if (parameters[i].ParameterType != methodParameters[i].ParameterType 
                        || parameters[i].Name != methodParameters[i].Name
                        || parameters[i].IsOut != methodParameters[i].IsOut
                        || parameters[i].IsIn != methodParameters[i].IsIn
                        || parameters[i].IsOptional != methodParameters[i].IsOptional)
                    {
                        test = false;
                    }
                }
                if (test)
                {
                    return candidate;
                }

            }
            return null;
        }
        /// <summary>
        /// Reads argument values from parameters and calls the first matching non-public instance
        /// method whose return type is exactly T. For example, Invoke&lt;bool&gt;(o, "Check", new {
        /// name = "x", count = 3 }) reaches a private bool Check(string name, int count) but not
        /// Check(object name, int count). With no match it throws NotImplementedException;
        /// exceptions thrown by the target come wrapped by MethodInfo.Invoke.
        /// </summary>
        public static T Invoke<T>(object o, string methodName, object parameters)
        {
            Type type = o.GetType();
            List<object> lstParameters = new List<object>();
            var properties = parameters.GetType().GetProperties();
            foreach (var p in properties)
            {
                lstParameters.Add(p.GetValue(parameters, null));
            }
            var methods = type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod);
            foreach (var method in methods)
            {
                // A method returning a type derived from T is skipped, since equality is exact.
                if (method.Name == methodName && method.ReturnType == typeof(T))
                {
                    var pars = method.GetParameters();
                    if (pars.Length == properties.Length)
                    {
                        bool test = true;
                        for (int i = 0; i < properties.Length; i++)
                        {
                            // A parameter counts as a mismatch when its type or its name differs.
                            if (pars[i].ParameterType != properties[i].PropertyType || pars[i].Name != properties[i].Name)
                            {
                                test = false;
                            }
                        }
                        if (test)
                        {
                            return (T)method.Invoke(o, lstParameters.ToArray());
                        }
                    }
                }
            }
            throw new NotImplementedException("Method not found");
        }
		/// <summary>
		/// Same search and argument rules as the generic overload, but for any return type; the
		/// method's result is discarded.
		/// </summary>
		public static void Invoke(object o, string methodName, object parameters)
        {
            Type type = o.GetType();
            List<object> lstParameters = new List<object>();
            var properties = parameters.GetType().GetProperties();
            foreach (var p in properties)
            {
                lstParameters.Add(p.GetValue(parameters, null));
            }
            var methods = type.GetMethods(BindingFlags.Instance | BindingFlags.NonPublic | BindingFlags.InvokeMethod);
            foreach (var method in methods)
            {
                if (method.Name == methodName)
                {
                    var pars = method.GetParameters();
                    if (pars.Length == properties.Length)
                    {
                        bool test = true;
                        for (int i = 0; i < properties.Length; i++)
                        {
                            if (pars[i].ParameterType != properties[i].PropertyType || pars[i].Name != properties[i].Name)
                            {
                                test = false;
                            }
                        }
                        if (test)
                        {
                            method.Invoke(o, lstParameters.ToArray());
                            return;
                        }
                    }
                }
            }
            throw new NotImplementedException("Method not found");
        }
    }
}

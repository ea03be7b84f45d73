/*
 * Finds and calls members of an object by name through reflection, non-public instance members
 * included. The two Where extensions filter a method list by parameter types using the Is
 * extension. GetMethod and GetProperties collect candidates by name from the runtime type and its
 * direct base. WriteProperty and ReadProperty go through a non-public property's accessors. The
 * object-argument Invoke overloads pair an argument object's public properties with a method's
 * parameters by position, then call the first non-public instance method that matches.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Reflection;

namespace nortenia.Helpers
{
    public static class AccessPrivatePropertyHelper
    {
        /// <summary>
        /// Each property of parameters must hold a Type, as in new { a = typeof(string), b =
        /// typeof(int) }, and is paired with a method parameter by position. Because this is an
        /// iterator, the cast to Type and all checks run only when the result is enumerated, so a
        /// non-Type value throws there rather than at the call.
        /// </summary>
        public static IEnumerable<MethodInfo> Where(this IEnumerable<MethodInfo> list, Object parameters)
        {
            var types = new List<Type>();
            foreach (PropertyInfo prop in parameters.GetType().GetProperties())
            {
                types.Add((Type)prop.GetValue(parameters, null));
            }

            foreach (var methodInfo in list)
            {
                ParameterInfo[] methodParameters = methodInfo.GetParameters();

                // Arity must match exactly, so optional parameters are not skipped: a method
                // (string s, int n = 0) is not found by a one-property object.
                if (methodParameters.Length == parameters.GetType().GetProperties().Length)
                {
                    bool ok = true;
                    for (int i = 0; i < methodParameters.Length; i++)
                    {
                        // The test runs from the parameter side: a string parameter passes when
                        // object is searched, since string derives from object, but an object
                        // parameter fails when string is searched.
                        if (!methodParameters[i].ParameterType.Is(types[i]))
                            ok = false;
                    }
                    if (ok)
                        yield return methodInfo;
                }

            }

        }
        /// <summary>
        /// Uses the same positional test with the types passed directly; Where(methods) with no
        /// types yields only parameterless methods.
        /// </summary>
        public static IEnumerable<MethodInfo> Where(this IEnumerable<MethodInfo> list, params Type[] types)
        {
            foreach (var methodInfo in list)
            {
                ParameterInfo[] methodParameters = methodInfo.GetParameters();

                if (methodParameters.Length == types.Length)
                {
                    bool ok = true;
                    for (int i = 0; i < methodParameters.Length; i++)
                    {
                        if (!methodParameters[i].ParameterType.Is(types[i]))
                            ok = false;
                    }
                    if (ok)
                        yield return methodInfo;
                }

            }
        }
        /// <summary>
        /// Searches in three passes: public methods of the type, inherited ones included; then its
        /// non-public instance methods; then the public methods of the direct base unless that base
        /// is Object. A public base method can therefore be yielded twice, and non-public static
        /// methods are never returned.
        /// </summary>
        private static IEnumerable<MethodInfo> GetMethods(Type type, string methodName)
        {
            foreach (MethodInfo methodInfo in type.GetMethods())
            {
                if (methodInfo.Name == methodName)
                {
                    yield return methodInfo;
                }
            }
            foreach (MethodInfo methodInfo in type.GetMethods(BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance))
            {
                if (methodInfo.Name == methodName)
                {
                    yield return methodInfo;
                }
            }
            if (type.BaseType != typeof(Object))
            {
                foreach (MethodInfo methodInfo in type.BaseType.GetMethods())
                {
                    if (methodInfo.Name == methodName)
                    {
                        yield return methodInfo;
                    }
                }
            }
        }
        private static IEnumerable<PropertyInfo> GetProperties(Type type, string propertyName)
        {
            foreach (PropertyInfo propertyInfo in type.GetProperties())
            {
                if (propertyInfo.Name == propertyName)
                {
                    yield return propertyInfo;
                }
            }
            foreach (PropertyInfo propertyInfo in type.GetProperties(BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance))
            {
                if (propertyInfo.Name == propertyName)
                {
                    yield return propertyInfo;
                }
            }
            if (type.BaseType != typeof(Object))
            {
                foreach (PropertyInfo propertyInfo in type.BaseType.GetProperties())
                {
                    if (propertyInfo.Name == propertyName)
                    {
                        yield return propertyInfo;
                    }
                }
            }
        }
        /// <summary>
        /// Searches from the runtime type of o, so a derived instance is searched from its own
        /// type.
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
        /// Only non-public instance properties of obj's runtime type are considered, and First
        /// throws InvalidOperationException when none has the name. GetSetMethod(true) is needed so
        /// a private or protected setter is returned.
        /// </summary>
        public static void WriteProperty<T>(string name, T obj, object value)
        {
            Type type = obj.GetType();

            PropertyInfo prop = type.GetProperties(BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance)
                                    .Where(c => c.Name == name).First();

            MethodInfo setMethod = prop.GetSetMethod(true);
            setMethod.Invoke(obj, new object[] { value });
        }
        /// <summary>
        /// Uses the same lookup as WriteProperty, then calls the getter, which may be non-public,
        /// and returns the boxed value.
        /// </summary>
        public static object ReadProperty<T>(string name, T obj)
        {
            Type type = obj.GetType();
            
            PropertyInfo prop = type.GetProperties(BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance)
                                    .Where(c => c.Name == name).First();

            MethodInfo getMethod = prop.GetGetMethod(true);
            return getMethod.Invoke(obj, null);
        }
        /// <summary>
        /// Resolves, without calling it, the method on obj's runtime type that corresponds to a
        /// given MethodInfo. A candidate must be a non-public instance method with the same name,
        /// return type and parameter count; the method returns null when none qualifies.
        /// </summary>
        public static MethodInfo Invoke<T>(MethodInfo method, T obj)
        {
            var type = obj.GetType();

            var methods = type.GetMethods(BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance).Where(c => c.Name == method.Name && c.ReturnType == method.ReturnType && c.GetParameters().Length == method.GetParameters().Length);
            foreach (var met in methods)
            {
                ParameterInfo[] pars = met.GetParameters();
                ParameterInfo[] methodPars = method.GetParameters();
                // With no parameters, the name, return type and count filter already settle the
                // match.
                if (pars.Length == 0)
                    return met;

                bool ok = true;
                for (int i = 0; i < pars.Length; i++)
                {
                    // Parameter names and the out, in and optional flags must match as well as
                    // types, so an overload that differs only in a parameter name is rejected.
                    if (pars[i].ParameterType != methodPars[i].ParameterType
                        || pars[i].Name != methodPars[i].Name
                        || pars[i].IsOut != methodPars[i].IsOut
                        || pars[i].IsIn != methodPars[i].IsIn
                        || pars[i].IsOptional != methodPars[i].IsOptional)
                        ok = false;
                }
                if (ok)
                    return met;
            }
            return null;
        }
        /// <summary>
        /// Example: Invoke&lt;int&gt;(o, "Sum", new { a = 1, b = 2 }) calls a non-public int
        /// Sum(int a, int b), because the anonymous type has properties a and b of type int.
        /// Sum(long a, long b) would not match, since types must be equal. Public methods are never
        /// searched.
        /// </summary>
        public static T Invoke<T>(object o,string methodName,object parameters)
        {
            Type type = o.GetType();
            
            List<object> pars = new List<Object>();


            PropertyInfo[] props = parameters.GetType().GetProperties();
            foreach (PropertyInfo prop in props)
            {
                pars.Add(prop.GetValue(parameters, null));
            }

            MethodInfo[] meths = type.GetMethods(BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance);
            for (int i = 0; i < meths.Length; i++)
            {
                MethodInfo meth = meths[i]; 
                // The return type must equal T exactly, so a method returning string is not found
                // when T is object.
                if (meth.Name == methodName
                    && meth.ReturnType == typeof(T))
                {
                    ParameterInfo[] methPars = meth.GetParameters();
                    if (methPars.Length == props.Length)
                    {
                        bool ok = true;
                        for (int j = 0; j < props.Length; j++)
                        {
                            // A parameter is rejected when its type or its name differs from the
                            // property at the same position.
                            if (methPars[j].ParameterType != props[j].PropertyType
                                || methPars[j].Name != props[j].Name
                            )
                                ok = false;
                        }
                        if (ok)
                            return (T)meth.Invoke(o, pars.ToArray());
                    }

                }
            }
            // Thrown whether the name is absent or only the signature differs.
            throw new NotImplementedException("Method not found");
        }
        /// <summary>
        /// Matches like the generic overload except that the return type is ignored and any result
        /// is discarded.
        /// </summary>
        public static void Invoke(object o, string methodName, object parameters)
        {
            Type type = o.GetType();

            List<object> pars = new List<Object>();


            PropertyInfo[] props = parameters.GetType().GetProperties();
            foreach (PropertyInfo prop in props)
            {
                pars.Add(prop.GetValue(parameters, null));
            }

            MethodInfo[] meths = type.GetMethods(BindingFlags.NonPublic | BindingFlags.InvokeMethod | BindingFlags.Instance);
            for (int i = 0; i < meths.Length; i++)
            {
                MethodInfo meth = meths[i];
                if (meth.Name == methodName)
                {
                    ParameterInfo[] methPars = meth.GetParameters();
                    if (methPars.Length == props.Length)
                    {
                        bool ok = true;
                        for (int j = 0; j < props.Length; j++)
                        {
                            if (methPars[j].ParameterType != props[j].PropertyType
                                || methPars[j].Name != props[j].Name
                            )
                                ok = false;
                        }
                        if (ok)
                        {
                            meth.Invoke(o, pars.ToArray());
                            return;
                        }
                    }

                }
            }
            throw new NotImplementedException("Method not found");
        }
    }
}

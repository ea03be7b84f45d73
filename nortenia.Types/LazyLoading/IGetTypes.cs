namespace nortenia.Types.LazyLoading
{
    using System;
    using System.Collections.Generic;
    using System.Reflection;

    /// <summary>
    /// Reads types and runs code while missing assemblies are resolved.
    /// </summary>
    public interface IGetTypes
    {
        IEnumerable<Type> GetTypes(Assembly assembly);

        Type GetType(string type);

        T GetObject<T>(Func<T> act);

        void ExecuteObject(Action act);
    }
}

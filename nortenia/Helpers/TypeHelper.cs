/*
 * Type tests that match a class or its subclasses, or any implementer of an interface.
 */
using System;

namespace nortenia.Helpers
{
    public static class TypeHelper
    {
        /// <summary>
        /// Only class and interface search types can match, so typeof(int).IsOfType(typeof(int)) is
        /// false. The interface lookup by name ignores case.
        /// </summary>
        public static bool IsOfType(this Type type, Type searchtype)
        {
            if (type == null || searchtype == null) return false;
            if (searchtype.IsClass)
                return type == searchtype || type.IsSubclassOf(searchtype);
            if (searchtype.IsInterface)
                return searchtype.IsAssignableFrom(type) || type.GetInterface(searchtype.FullName, true) != null;
            return false; 
        }

        /// <summary>
        /// True if any search type matches. An empty list gives false.
        /// </summary>
        public static bool IsOfType(this Type type, params Type[] searchtypes)
        {
            foreach (var searchtype in searchtypes)
                if (IsOfType(type, searchtype)) return true;
            return false;
        }
    }
}

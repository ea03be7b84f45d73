using System;

namespace nortenia.Helpers
{
    public static class CommonInteractiveHelper
    {
        public static bool Is(this Type type, Type searchtype)
        {
            if (type == null || searchtype == null)
                return false;

            // Class targets match by identity or inheritance; interface targets match themselves, a
            // type that implements them, or by full name, ignoring case.
            if (searchtype.IsClass)
                return type == searchtype || type.IsSubclassOf(searchtype);
            
            if (searchtype.IsInterface)
                return searchtype.IsAssignableFrom(type) || type.GetInterface(searchtype.FullName, true) != null;
            
            // Value types and enums match only themselves.
            return type == searchtype;
               
        }
        
        /// <summary>
        /// True when type matches at least one of the given types; an empty list gives false.
        /// </summary>
        public static bool Is(this Type type, params Type[] searchtypes)
        {
            
            foreach (Type searchtype in searchtypes)
            {
                if (Is(type, searchtype))
                    return true;
            }
            return false;
            
        }
    } 
}

/*
 * Turns objects and enums into MVC route values and select-list items.
 */
using System.Collections.Generic;
using System.Web.Mvc;
using System.Reflection;
using System.Web.Routing;

namespace nortenia.Helpers
{
    public static class DictionaryHelper
    {
        /// <summary>
        /// A dictionary is copied entry by entry, because the object constructor would read its
        /// public properties as route keys.
        /// </summary>
        public static RouteValueDictionary CreateRouteValueDictionary(object parameters)
        {

            if (parameters is IDictionary<string, object>)
                return new RouteValueDictionary(parameters as IDictionary<string, object>);
            else
                return new RouteValueDictionary(parameters);


        }
        /// <summary>
        /// Returns the given items first, then one item per public field of T named by that field.
        /// For enum Color { Red, Green } this skips the backing field value__ and adds Red, then
        /// Green.
        /// </summary>
        public static IEnumerable<SelectListItem> SelectListItemFromEnum<T>(params SelectListItem[] items)
            where T: struct
        {

            List<SelectListItem> list = new List<SelectListItem>();
            
            foreach (var item in items)
            {
                list.Add(item);
            }

            FieldInfo[] fields = typeof(T).GetFields();
            for (int i = 0; i < fields.Length; i++)
            {
                FieldInfo field = fields[i];
                if (field.Name != "value__")
                    list.Add(new SelectListItem() { Text = field.Name, Value = field.Name });
            }
            return list; 

        }
        
        
    }
}

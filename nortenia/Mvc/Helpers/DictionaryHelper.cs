/*
 * Builds MVC route value dictionaries, and select list items from enum member names.
 */
using System;
using System.Collections.Generic;
using System.Web.Routing;
using System.Linq.Expressions;
using System.Reflection;
using System.Web.Mvc;


namespace nortenia.Mvc.Helpers
{
    public static class DictionaryHelper
    {
        /// <summary>
        /// Convert an object to a RouteValueDictionary
        /// </summary>
        /// <param name="parameters">object parameters</param>
        /// <returns>A RouteValueDictionary of object</returns>
        public static RouteValueDictionary CreateRouteValueDictionary(object parameters)
        {
            // A dictionary is copied entry by entry. Any other object, such as new { id = 3 }, has
            // its public properties read, giving id = 3.
            if (parameters is IDictionary<string, object>)
                return new RouteValueDictionary(parameters as IDictionary<string, object>);

            return new RouteValueDictionary(parameters);
        }

        public static System.Collections.Generic.IEnumerable<SelectListItem> SelectListItemFromEnum<T>(params SelectListItem[] items) where T : struct
        {
            var diclist = new List<SelectListItem>();

            foreach (var selectListItem in items)
                diclist.Add(selectListItem);

            FieldInfo[] fieldInfo = typeof(T).GetFields();
            for(int i=0;i<fieldInfo.Length;i++)
            {
                var field = fieldInfo[i];
                // GetFields also returns the enum's hidden instance field value__, which is
                // skipped. Example: Color { Red, Blue } after an extra item Choose gives Choose,
                // Red, Blue, with Text and Value both set to the name.
                if (field.Name != "value__")
                    diclist.Add(new SelectListItem() { Text = field.Name, Value = field.Name });
            }
            return diclist;
        }
    }
}

/*
 * Extension methods that read and write public properties and find public methods on any object by
 * name through reflection, using its runtime type rather than T. The string getters cast the
 * property value to string, so they suit string properties. They differ only when no property has
 * the name: one throws, one returns an empty string, and one returns a supplied default. The
 * Get/TryGet lookups ignore case, while the string getters and SetProperty need the exact case.
 */
using System;
using System.Reflection;
using System.Data;
using System.Security.Cryptography;
using System.Globalization;



namespace nortenia.Helpers {
    /// <summary>
    /// Contient la liste des methodes d'extension pour connaitre les Methodes,
    /// les Proprietes et pour lire et Setter les proprietes
    /// a une instance a l'execution.
    /// </summary>
    public static class DynamicHelper {
        
        #region Property get


        /// <summary>
        /// Throws when no public property has exactly this name; a property holding null returns
        /// null, and a non-string property fails on the cast.
        /// </summary>
        public static string Property<T>(this T obj, string nameProperty)
        {
            PropertyInfo prop = obj.GetType().GetProperty(nameProperty);
            if (prop == null) throw new Exception(string.Format(CultureInfo.CurrentCulture,"the property {0} is missing", nameProperty));
            return (string)prop.GetValue(obj, null);
        }


        #endregion

        #region Property set

        /// <summary>
        /// The value is passed on unconverted, so the property must accept a string; a missing name
        /// throws as in the getter.
        /// </summary>
        public static void SetProperty(
        this object obj, string nameProperty, string value)
        {
            PropertyInfo prop = obj.GetType().GetProperty(nameProperty);
            if (prop == null) throw new Exception(string.Format(CultureInfo.CurrentCulture, "the property {0} is missing", nameProperty));
            prop.SetValue(obj, value, null);
        }

        #endregion

        #region PropertyTryGet


        /// <summary>
        /// A missing property gives an empty string, so an existing property whose value is empty
        /// looks the same as an absent one.
        /// </summary>
        public static string PropertyTryGet<T>(this T obj, string nameProperty)
        {
            PropertyInfo prop = obj.GetType().GetProperty(nameProperty);
            if (prop == null) return string.Empty;
            return (string)prop.GetValue(obj, null);
        }


        #endregion

        #region Property get and default value



        /// <summary>
        /// The default is used only when the property is missing; a property whose value is null
        /// still returns null.
        /// </summary>
        public static string Property<T>(this T obj, string nameProperty, string defaultValue)
        {
            PropertyInfo prop = obj.GetType().GetProperty(nameProperty);
            if (prop == null) return defaultValue;
            return (string)prop.GetValue(obj, null);
        }


        #endregion

        #region Liste all methods in a instance



        /// <summary>
        /// Compares lower-cased names, so "tostring" finds ToString; among overloads it returns the
        /// first one GetMethods yields, and null when none match.
        /// </summary>
        public static MethodInfo MethodGet<T>(this T obj, string nameMethod)
        {
            foreach (var itm in obj.GetType().GetMethods())
            {
                if (itm.Name.ToLower() == nameMethod.ToLower()) return itm;
            }
            return null;

        }

        public static bool MethodTryGet<T>(this T obj, string nameMethod, out MethodInfo method)
        {
            method = MethodGet(obj, nameMethod);
            return method != null;

        }


        #endregion

        #region Liste all properties in a instance



        /// <summary>
        /// The same case-insensitive scan over public properties, returning the first match or
        /// null.
        /// </summary>
        public static PropertyInfo PropertyGet<T>(this T obj, string nameProperty)
        {
            foreach (var itm in obj.GetType().GetProperties())
            {
                if (itm.Name.ToLower() == nameProperty.ToLower()) return itm;
            }
            return null;

        }

        /// <summary>
        /// The value passed in through ref is never read; prop is set to the match or null, and the
        /// result says which.
        /// </summary>
        public static bool PropertyTryGet<T>(this T obj, string nameProperty, ref PropertyInfo prop)
        {
            prop = PropertyGet(obj, nameProperty);
            return prop != null;

        }


        #endregion



    }


}

/*
 * A string-keyed dictionary that can be filled from the public properties of any object, for
 * example an anonymous one, and rendered as a delimited key/value list.
 */
using System;
using System.Collections.Generic;
using System.Data;
using System.Linq;
using System.Text;
using System.Reflection;

namespace nortenia.Helpers.Trees
{

    public class Parameters : Dictionary<string, object>
    {
        public Parameters() : base() { }

        public Parameters(Object classAnonyme)
            : base()
        {
            foreach (PropertyInfo item in classAnonyme.GetType().GetProperties())
                this.Add(item.Name, item.GetValue(classAnonyme, null));
        }

        /// <summary>
        /// Writes each pair as ", key" + separator + " " + delimiter + value + delimiter, then cuts
        /// the leading ", ". With the defaults, {Id=3, Name=a} gives Id= "3", Name= "a", and an
        /// empty dictionary gives an empty string.
        /// </summary>
        public string ToString(string separator, string delimiterString)
        {
            StringBuilder sb = new StringBuilder();
            foreach (var item in this)
                sb.Append(string.Format(", {0}{1} {3}{2}{3}", item.Key, separator, item.Value, delimiterString));
            var res = sb.ToString();
            if (string.IsNullOrEmpty(res)) return string.Empty;
            return res.Substring(2);
        }

        public override string ToString()
        {
            return ToString("=", "\"");
        }
    }

}

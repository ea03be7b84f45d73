/*
 * Tags a class, once, with a name string, and the tag is inherited by derived classes; the
 * constructor stores the name through the settable Name property.
 */
namespace nortenia.Configuration
{
    using System;


    [AttributeUsage(AttributeTargets.Class, AllowMultiple = false, Inherited = true)]
    public sealed class DefaultSectionNameAttribute : Attribute
    {
        // See the attribute guidelines at
        //  http://go.microsoft.com/fwlink/?LinkId=85236
        private readonly string positionalString;
        private string _Name;

        // This is a positional argument
        public DefaultSectionNameAttribute(string name)
        {
            // No check is made here, so a null or empty name is stored as it is.
            Name = name;
        }

        public string Name {
            get { return _Name; }
            set { _Name = value; }
        }
    }
}

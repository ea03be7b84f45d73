/*
 * Tags a property with a Type, once, and the tag is inherited by overrides; the constructor stores
 * it through the settable Filter property.
 */
namespace nortenia.Configuration
{
    using System;


    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public sealed class TypeDesignerAttribute : Attribute
    {
        // See the attribute guidelines at
        //  http://go.microsoft.com/fwlink/?LinkId=85236
        private readonly string positionalString;
        private Type _Filter;

        // This is a positional argument
        public TypeDesignerAttribute(Type filter)
        {
            // The argument is not checked, so a null Type is stored as it is.
            Filter = filter;
        }

        public Type Filter {
            get { return _Filter; }
            set { _Filter = value; }
        }
    }
}

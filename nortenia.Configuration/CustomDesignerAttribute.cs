/*
 * Tags a property, once and not inherited by overrides, with one of the two CustomDesigner values;
 * the constructor stores it through the Type property, which just reads and writes the backing
 * field.
 */
namespace nortenia.Configuration
{
    using System;


    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = false)]
    public sealed class CustomDesignerAttribute : Attribute
    {
        // See the attribute guidelines at
        //  http://go.microsoft.com/fwlink/?LinkId=85236
        private readonly string positionalString;
        private CustomDesigner _Type;

        // This is a positional argument
        public CustomDesignerAttribute(CustomDesigner type)
        {
            Type = type;
        }

        public CustomDesigner Type {
            get { return _Type; }
            set { _Type = value; }
        }
    }


    /// <summary>
    /// The constructor does not check its argument, so an integer cast to this enum outside these
    /// members is stored as it is.
    /// </summary>
    public enum CustomDesigner
    {
        ConnexionString,
        ConnexionStringName
    }
}

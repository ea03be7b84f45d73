namespace nortenia.Configuration.Models
{
    using System;


    /// <summary>
    /// Names the editor template of a property; TypeDesigner takes the names of
    /// nortenia.Config.ConfigConstants.Design. An empty PathName applies to every section path.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class CustomDesignerAttribute : Attribute
    {
        public CustomDesignerAttribute(string typeDesigner)
        {
            TypeDesigner = typeDesigner;
        }

        public string TypeDesigner { get; set; }

        public bool ReadOnly { get; set; }

        public string PathName { get; set; }
    }


    /// <summary>
    /// The property names a type, which must be of type Filter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class CustomDesignerTypeAttribute : CustomDesignerAttribute
    {
        public CustomDesignerTypeAttribute(Type filter)
            : base("TypeDesigner")
        {
            Filter = filter;
        }

        public Type Filter { get; set; }
    }


    /// <summary>
    /// The property holds a list of items of type Filter.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class CustomDesignerListOfAttribute : CustomDesignerAttribute
    {
        public CustomDesignerListOfAttribute(Type filter)
            : base("ListOfDesigner")
        {
            Filter = filter;
        }

        public Type Filter { get; set; }
    }


    /// <summary>
    /// The property takes one of the items of the sibling property PropertyName, each shown by its
    /// ShowLabel property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = false, Inherited = true)]
    public class ListeSelectorAttribute : CustomDesignerAttribute
    {
        public ListeSelectorAttribute(string propertyName, string showLabel)
            : base("ListeSelector")
        {
            PropertyName = propertyName;
            ShowLabel = showLabel;
        }

        public string PropertyName { get; set; }

        public string ShowLabel { get; set; }
    }


    /// <summary>
    /// A help link for the property.
    /// </summary>
    [AttributeUsage(AttributeTargets.Property, AllowMultiple = true, Inherited = true)]
    public class LinkCustomDesignerAttribute : CustomDesignerAttribute
    {
        public LinkCustomDesignerAttribute(string url)
            : base("Link")
        {
            Url = url;
        }

        public string Url { get; set; }
    }
}

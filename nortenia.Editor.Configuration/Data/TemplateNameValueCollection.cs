namespace nortenia.Editor.Configuration.Data
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Reflection;
    using System.Configuration;
    using System.Collections.Specialized;

    /// <summary>
    /// TemplateNameValueCollection
    /// <!-- used for element appsettings -->
    /// <!-- used for element membership/providers -->
    /// <!-- used for element profile/providers -->
    /// <!-- used for element roleManager/providers -->
    /// </summary>
    public class TemplateNameValueCollection : ConfigProperty
    {
        /// <summary>
        /// Gets or sets the liste.
        /// </summary>
        /// <value>The liste.</value>
        public List<ItemPair> Liste { get; set; }

        public TemplateNameValueCollection() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateNameValueCollection"/> class.
        /// </summary>
        /// <param name="propertyinfo">The propertyinfo.</param>
        /// <param name="instance">The instance.</param>
        public TemplateNameValueCollection(PropertyInfo propertyinfo, ElementSection instance)
            : base(propertyinfo, instance)
        {
            // Liste always starts empty, so unsupported value types still bind as an empty list.
            this.Liste = new List<ItemPair>(); 
            if (base.Value is NameValueCollection)
            {
                NameValueCollection list = (NameValueCollection)base.Value;
                foreach (string key in list.AllKeys)
                {
                    this.Liste.Add(new ItemPair() { Key = key, Value = list[key] });
                }
            }
            else if (base.Value is StringCollection)
            {
                // A StringCollection has no keys, so each string is used as both key and value.
                StringCollection list = (StringCollection)base.Value;
                foreach (string item in list)
                {
                    this.Liste.Add(new ItemPair() { Key = item, Value = item });
                }
            }
        }

        /// <summary>
        /// Gets the type.
        /// </summary>
        /// <value>
        /// The type.
        /// </value>
        public string Type
        {
            get
            {
                // Shown in parentheses as the full type name of the owning element, not of the
                // property value.
                return "(" + this.Instance.ConfigurationElement.GetType().FullName + ")";
            }
        }

        /// <summary>
        /// Runs the editor.
        /// </summary>
        public override void RunEditor()
        {
        }

        /// <summary>
        /// Selectors this instance.
        /// </summary>
        public override void Selector()
        {
        }
    }

    /// <summary>
    /// An item pair contains key-pair value.
    /// </summary>
    public class ItemPair
    {
        /// <summary>
        /// Gets or sets the key.
        /// </summary>
        /// <value>The key.</value>
        public string Key { get; set; }

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public String Value { get; set; }
    }
}

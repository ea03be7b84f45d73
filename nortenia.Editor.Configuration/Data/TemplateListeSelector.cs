namespace nortenia.Editor.Configuration.Data
{
    using System;
    using System.Collections;
    using System.Collections.Generic;
    using System.Reflection;
    using nortenia.Configuration.Models;

    /// <summary>
    /// Property shown as a list of values to choose from.
    /// </summary>
    public class TemplateListeSelector : ConfigProperty
    {
        public TemplateListeSelector() { }

        /// <summary>
        /// Initializes a new instance of the <see cref="TemplateListeSelector"/> class.
        /// </summary>
        /// <param name="propertyinfo">The propertyinfo.</param>
        /// <param name="instance">The instance.</param>
        /// <param name="attribut">The attribute naming the property that gives the list.</param>
        public TemplateListeSelector(PropertyInfo propertyinfo, ElementSection instance, ListeSelectorAttribute attribut)
            : base(propertyinfo, instance)
        {
            // The attribute names a sibling property of the same element that supplies the
            // choices; a wrong name throws FieldAccessException with that name.
            PropertyInfo source = instance.ConfigurationElement.GetType().GetProperty(attribut.PropertyName);
            if (source == null)
            {
                throw new FieldAccessException(attribut.PropertyName);
            }

            List<object> liste = new List<object>();
            // The source property must return a non-null IEnumerable, or the cast or the loop
            // fails.
            IEnumerable items = (IEnumerable)source.GetValue(instance.ConfigurationElement, null);
            foreach (object item in items)
            {
                // Each choice is wrapped in a Facad with the attribute's label setting; LstBox
                // later reads Property1 from the selected wrapper.
                liste.Add(new Facad(item, attribut.ShowLabel));
            }

            this.Tag = liste;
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

        /// <summary>
        /// Gets or sets the value.
        /// </summary>
        /// <value>The value.</value>
        public override object Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                base.Value = value;
            }
        }
    }
}

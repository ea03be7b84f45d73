using System;
using System.Configuration;
using System.Xml.Linq;



namespace nortenia.Editor.Configuration.Data
{
	/// <summary>
	/// Cette classe est un template pour les attributs des noeud.
	/// </summary>
	public class TemplateAttributeXml : ConfigProperty
	{
		/// <summary>
		/// This template wraps an attribute of a section's raw XML rather than a reflected
		/// property.
		/// </summary>
		public TemplateAttributeXml() { }
		public TemplateAttributeXml(SectionInformation sectionInformation, string name)
		{
			this.SectionInformation = sectionInformation;
			DisplayName = name;
			PropertyName = name;
		}

		public override string PropertyName { get; set; }

		public override void RunEditor()
		{
			throw new NotSupportedException();
		}

		public override void Selector()
		{
			throw new NotSupportedException();
		}


		public DefaultSection DefaultSection
		{
			get;
			set;
		}
		/// <summary>
		/// Valeur de la proprie&#233;t&#233; attach&#233;e
		/// </summary>
		public override object Value
		{
			get
			{
				// Reads the attribute named by Name; a missing attribute gives null.
				return (string)XElement.Parse(SectionInformation.GetRawXml()).Attribute(Name);
			}
			set
			{

				// The raw XML is parsed again and written back whole, so every change rewrites the
				// section XML.
				if (Value == value)
					return;

				XElement config = XElement.Parse(SectionInformation.GetRawXml());
				// The value must be a string or null; null removes the attribute, which then reads
				// back as null.
				config.SetAttributeValue(Name, (string)value);
				SectionInformation.SetRawXml(config.ToString());
				ValueHasChanged();
			}

		}

		public System.Configuration.SectionInformation SectionInformation
		{
			get;
			set;
		}

	}
}

using System.Configuration;
using System.Reflection;

using nortenia.Configuration.Models;
using nortenia.Helpers;



namespace nortenia.Editor.Configuration.Data
{
	/// <summary>
	/// Cette classe est un template pour les proprietes chaines.
	/// </summary>
	public class TemplateString : ConfigProperty
	{
		/// <summary>
		/// Used where a template instance is built without a property.
		/// </summary>
		public TemplateString() { }

		public TemplateString(PropertyInfo propertyinfo, ElementSection instance)
			: base(propertyinfo, instance)
		{
		}

		/// <summary>
		/// Strings need no dedicated editor or selector, so both do nothing.
		/// </summary>
		public override void RunEditor()
		{
		}

		public override void Selector()
		{
		}
	}
}

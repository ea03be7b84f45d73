/*
 * Builds the editor rows for one configuration section by reflecting over the public properties of
 * its ConfigurationElement. Each property goes through FindEditeur, which picks a template in this
 * order: a custom designer attribute, declared on the property or supplied by DictionaryTemplate,
 * goes to CustomEditeur. Otherwise DefaultEditeur matches on the CLR type, and anything still
 * unmatched gets a TemplateDefault row. Properties whose type is a ConfigurationElement get no
 * row. The section's button actions that are not flagged for children are appended after the
 * property rows.
 */
using System;
using System.Configuration;
using System.Globalization;
using System.Linq;
using System.Windows;
using nortenia.Collections;
using nortenia.Configuration;
using nortenia.Configuration.Models;
using CustomDesignerAttribute = nortenia.Configuration.Models.CustomDesignerAttribute;
using nortenia.Editor.Configuration.Data;
using nortenia.Editor.Configuration.Properties;
using nortenia.Editor.Configuration.Templates;
using nortenia.Helpers;

namespace nortenia.Editor.Configuration
{
	public class ConfigPropertiesCollection : TableCollection<IConfigProperty, string>
	{
		#region Properties
		/// <summary>
		/// Set in the constructor before GetProperties and ButtonAction run, since both read it.
		/// </summary>
		public ElementSection Section { get; private set; }
		public string SectionName { get; set; }
		#endregion

		#region constructor
		/// <summary>
		/// One row per shown property of the section's element, then one per section action.
		/// </summary>
		public ConfigPropertiesCollection(ElementSection section)
			: base(c => c.PropertyName)
		{
			Section = section;
			GetProperties();
			ButtonAction();
		}
		private void ButtonAction()
		{
			// Actions with IsForChildren set are skipped, so only the rest become TemplateMethod
			// rows captioned with their Label.
			if (Section.ButtonActions.Count > 0)
			{
				foreach (var item in Section.ButtonActions)
				{
					if (!item.IsForChildren)
						Add(new TemplateMethod(item.Action, Section, item.Label));
				}
			}
		}
		private void GetProperties()
		{
			Type t;

			foreach (var item in Section.ConfigurationElement.GetType().GetProperties())
			{
				try
				{
					if (("|Count|AllKeys|EmitClear|IsSynchronized|SyncRoot|SectionInformation|LockAttributes"
						+ "|LockItem|ElementInformation|LockAllElementsExcept|LockElements|LockAllAttributesExcept|CurrentConfiguration")
						.Contains("|" + item.Name))
						break;

					t = item.PropertyType;
					// Nested configuration elements are not edited in this table, so they get no
					// row.
					if (TypeHelper.IsOfType(t, typeof(ConfigurationElement)))
						continue;
					this.FindEditeur(t, item, Section);
				}
				catch (Exception ex)
				{
					MessageBox.Show(string.Format(CultureInfo.CurrentCulture,
						Resources.TheElementSectionCanTBeShowedALibraryIsProbablyMissing, item.Name, ex.Message));
				}
			}
		}
		private void FindEditeur(Type t, System.Reflection.PropertyInfo propertyInfo, ElementSection section)
		{
			// When an attribute is found, DefaultEditeur is never tried: if CustomEditeur returns
			// false, the property goes straight to TemplateDefault.
			var att = GetDesignAttribute(propertyInfo);
			if (att != null)
			{
				if (this.CustomEditeur(att, propertyInfo, section))
					return;
			}
			else if (DefaultEditeur(t, propertyInfo, section))
				return;
			Add(new TemplateDefault(propertyInfo, section));

		}
		private bool CustomEditeur(CustomDesignerAttribute att, System.Reflection.PropertyInfo propertyInfo, ElementSection instance)
		{
			if (att.TypeDesigner == "Ignore")
				return true;
			// Returning true means FindEditeur adds nothing more. The names Ignore,
			// ConnexionString, RequireConfigurationSection, ListOfDesigner, Bool and Integer
			// therefore leave the property with no row, while an unknown name returns false and
			// falls back to TemplateDefault.
			switch (att.TypeDesigner)
			{
				case "Ignore":
					return true;
				case "ConnexionStringName":
					Add(new TemplateConnexionStringName(propertyInfo, instance));
					break;
				case "IPHostDesigner":
					Add(new TemplateHost(propertyInfo, instance));
					break;
				case "TypeDesigner":
					Add(new TemplateType(propertyInfo, instance));
					break;
				case "String":
					Add(new TemplateString(propertyInfo, instance));
					break;
				case "DateTime":
					Add(new TemplateDateTime(propertyInfo, instance));
					break;
				case "TimeSpan":
					Add(new TemplateTimeSpan(propertyInfo, instance));
					break;
				case "Uri":
					Add(new TemplateUri(propertyInfo, instance));
					break;
				case "Version":
					Add(new TemplateVersion(propertyInfo, instance));
					break;
				case "ListeSelector":
					// The cast throws InvalidCastException if the attribute named ListeSelector is
					// not a ListeSelectorAttribute. GetProperties catches that and reports it.
					Add(new TemplateListeSelector(propertyInfo, instance, (ListeSelectorAttribute)att));
					break;
				case "ConnexionString":
				case "RequireConfigurationSection":
				case "ListOfDesigner":
				case "Bool":
				case "Integer":
					return true;
				default:
					return false;
			}
			return true;
		}
		/// <summary>
		/// Finds the editeur default.
		/// </summary>
	
		private bool DefaultEditeur(Type t, System.Reflection.PropertyInfo propertyInfo, ElementSection instance)
		{
			ConfigProperty propertyGrid = null;
			// Matches are on exact types only. For example, a property of type short is neither
			// Int32 nor Int64, so this returns false and the property gets TemplateDefault.
			if (t.IsClass)
			{
				if (t == typeof(Type))
					propertyGrid = new TemplateType(propertyInfo, instance);
				else if (t == typeof(System.String))
					propertyGrid = new TemplateString(propertyInfo, instance);
				else if (t == typeof(System.Uri))
					propertyGrid = new TemplateUri(propertyInfo, instance);
				else if (t == typeof(System.Version))
					propertyGrid = new TemplateVersion(propertyInfo, instance);
				else if (t == typeof(System.Collections.Specialized.NameValueCollection))
					propertyGrid = new TemplateNameValueCollection(propertyInfo, instance);
			}
			else if (t == typeof(System.Int32) || t == typeof(System.Int64))
				propertyGrid = new TemplateInteger(propertyInfo, instance);
			else if (t == typeof(bool))
				propertyGrid = new TemplateBool(propertyInfo, instance);
			else if (t.IsEnum)
				propertyGrid = new TemplateEnum(propertyInfo, instance);
			else if (t == typeof(TimeSpan))
				propertyGrid = new TemplateTimeSpan(propertyInfo, instance);
			else if (t == typeof(DateTime))
				propertyGrid = new TemplateDateTime(propertyInfo, instance);

			if (propertyGrid == null)
				return false;
			Add(propertyGrid);
			return true;
		}
		private CustomDesignerAttribute GetDesignAttribute(System.Reflection.PropertyInfo propertyInfo)
		{
			// The first attribute that TypeHelper.IsOfType accepts as a CustomDesignerAttribute
			// wins.
			Attribute[] attributeArray = Attribute.GetCustomAttributes(propertyInfo);
			foreach (Attribute att in attributeArray)
			{
				if (TypeHelper.IsOfType(att.GetType(), typeof(CustomDesignerAttribute)))
					return (CustomDesignerAttribute)att;
			}
			// If the property has no such attribute, the designer comes from DictionaryTemplate
			// for this property and section. FindEditeur treats a null result as having no
			// designer.
			return DictionaryTemplate.GetCustomDesignerAttribute(propertyInfo, Section);
		}
		#endregion
	}
}

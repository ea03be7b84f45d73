/*
 * Wraps one reflected member of a configuration element as an editable row in the editor. The
 * constructor reads the member's type and whether it can be written. It then collects the member's
 * attributes (validators, description, display name, custom designers) from the member and from a
 * same-named property on a template type that DictionaryTemplate finds. Value reads and writes
 * through reflection on Instance.ConfigurationElement. A write converts typed text, records an
 * undo command through CommandHelpers.HasUpdated, sets the member and then raises change
 * notifications. IsInError records whether the last read, write or validation failed, and the
 * visibility properties bound to it follow from it. Subclasses supply RunEditor and Selector.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;
using System.ComponentModel;
using System.Configuration;
using System.Reflection;
using System.Windows;
using System.IO;
using System.Globalization;


using nortenia.Collections;
using nortenia.Helpers;

using nortenia.Configuration;
using nortenia.Configuration.Models;
using CustomDesignerAttribute = nortenia.Configuration.Models.CustomDesignerAttribute;
using nortenia.Editor.Configuration.Command;
using nortenia.Editor.Configuration.Templates;
using nortenia.Editor.Configuration.Properties;


namespace nortenia.Editor.Configuration.Data
{
	public abstract class ConfigProperty : IConfigProperty, INotifyPropertyChanged
	{
		#region Evenements

		public event PropertyChangedEventHandler PropertyChanged;
		#endregion

		#region Properties

		/// <summary>
		/// The single custom designer kept for this member; SetProperty decides which one wins.
		/// </summary>
		protected CustomDesignerAttribute Editor;
		/// <summary>
		/// Filled with the Url of each matching LinkCustomDesignerAttribute.
		/// </summary>
		public Urls Urls = new Urls();
		/// <summary>
		/// Every validator attribute found. Validator runs them, and Description turns them into
		/// text.
		/// </summary>
		protected List<ConfigurationValidatorAttribute> _lstValidator = new List<ConfigurationValidatorAttribute>();


		/// <summary>
		/// Instance de l'element de configuration assignée pour sa gestion
		/// </summary>
		public IElementSection Instance { get; set; }

		public MemberInfo MemberInfo { get; set; }


		/// <summary>
		/// Nom de la propriete retourné
		/// </summary>
		public virtual string PropertyName
		{
			// The name comes from the reflected member, and assignments are ignored; subclasses
			// that need a settable name override the property.
			get { return MemberInfo.Name; }
			set { }
		}

		public virtual string Name
		{
			get
			{
				// The DisplayName attribute's text when one was found, otherwise the member's own
				// name.
				if (string.IsNullOrEmpty(DisplayName))
					return MemberInfo.Name;
				else
					return DisplayName;
			}
			set { }
		}

		/// <summary>
		/// Valeur de la proprie&#233;t&#233; attach&#233;e
		/// </summary>
		public virtual object Value
		{
			get
			{
				try
				{
					// MemberInfo must be a PropertyInfo. Any other member, or a getter that
					// throws, lands in the catch.
					object value = (MemberInfo as PropertyInfo).GetValue(Instance.ConfigurationElement, null);
					IsInError = false;
					return value;
				}
				catch
				{
					IsInError = true;
				}
				// A failed read yields an empty string rather than null, so bound text shows blank
				// while IsInError is set.
				return string.Empty;
			}
			set
			{
				// Text typed in the list is converted by the property's own converter; text it refuses,
				// such as the shown value in its type's form, by the type's converter.
				TypeConverter converter = value is string && Type != null && Type != typeof(string) ? TypeDescriptor.GetProperties(Instance.ConfigurationElement)[MemberInfo.Name]?.Converter : null;
				// When no converter applies, or it cannot read strings, the value passes through
				// unchanged. For example, for an int member the text "42" becomes the boxed int 42
				// here. If the type's converter also fails, the exception leaves the setter before
				// any command is recorded or any value is set.
				if (converter != null && converter.CanConvertFrom(typeof(string)))
				{
					try { value = converter.ConvertFromString((string)value); }
					catch (FormatException) { value = TypeDescriptor.GetConverter(Type).ConvertFromString((string)value); }
				}
				object oldvalue = null;
				try
				{
					oldvalue = (MemberInfo as PropertyInfo).GetValue(Instance.ConfigurationElement, null);
				}
				catch (Exception)
				{
					IsInError = true;
				}

				// This compares object references. Two separately boxed equal values, such as 5
				// and 5, still count as a change; only the same object or two nulls return early.
				if (oldvalue == value)
					return;

				try
				{
					// The undo command is recorded before the set. If recording fails, the set is
					// still attempted.
					CommandHelpers.HasUpdated(Instance, Instance.ConfigurationElement, MemberInfo as PropertyInfo,
						oldvalue, value);
				}
				catch (Exception)
				{
					IsInError = true;
					MessageBox.Show(Resources.ErrorInTheCommandRecordMouvment, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
				}

				// A failed set flags the error and shows a message, but the notifications below
				// are still raised.
				try
				{
					(MemberInfo as PropertyInfo).SetValue(Instance.ConfigurationElement, value, null);
					IsInError = false;
				}
				catch (Exception)
				{
					IsInError = true;
					MessageBox.Show(Resources.ErrorOnSetValue, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
				}

				try
				{
					ValueHasChanged();
				}
				catch (Exception)
				{

					MessageBox.Show(Resources.ErrorOnEventChangeNotification, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Hand, MessageBoxResult.OK);
				}
			}
		}

		/// <summary>
		/// Raises notifications for the member's name, ValueString and Value. The owning section
		/// receives them through the handler hooked in the constructor.
		/// </summary>
		protected virtual void ValueHasChanged()
		{
			MyPropertyChanged(PropertyName);
			MyPropertyChanged("ValueString");
			MyPropertyChanged("Value");
		}

		public virtual string ValueString
		{

			get
			{
				// Reads Value twice; a null value shows as empty text.
				if (Value == null)
					return string.Empty;
				return Value.ToString();
			}
		}


		public void MyPropertyChanged(string propertyName)
		{

			if (PropertyChanged != null)
				PropertyChanged(this, new PropertyChangedEventArgs(propertyName));
		}

		protected string DisplayName { get; set; }

		#region Description

		private string _Description;

		/// <summary>
		/// Description de la propriete
		/// </summary>
		public string Description
		{
			set { _Description = value; }
			get
			{
				// Starts from the description text and appends one line for each validator kind it
				// knows. For example, an IntegerValidator with MinValue 1 and MaxValue 10 adds the
				// "between 1 and 10" line. MinValue 0 with MaxValue Int32.MaxValue adds nothing,
				// and so does a negative minimum, because no branch matches it.
				StringBuilder sb = new StringBuilder(_Description);
				foreach (ConfigurationValidatorAttribute validator in _lstValidator)
				{

					if (validator is System.Configuration.TimeSpanValidatorAttribute)
					{
						System.Configuration.TimeSpanValidatorAttribute timeSpanValidator = validator as System.Configuration.TimeSpanValidatorAttribute;
						if (timeSpanValidator.ExcludeRange)
							sb.AppendLine(string.Format(Resources.DonTMustBeBetween0And1, timeSpanValidator.MinValueString, timeSpanValidator.MaxValueString ));
						else
							sb.AppendLine(string.Format(Resources.MustBeBetween0And1, timeSpanValidator.MinValueString, timeSpanValidator.MaxValueString));
					}
					else if (validator is System.Configuration.StringValidatorAttribute)
					{
						System.Configuration.StringValidatorAttribute stringValidator = validator as System.Configuration.StringValidatorAttribute;
						if (!string.IsNullOrEmpty(stringValidator.InvalidCharacters))
						{
							sb.AppendLine(Resources.DonTMustContains + stringValidator.InvalidCharacters);
						}

						if (stringValidator.MinLength > 0)
						{
							// The suffix "s" is added only when the length is above 1.
							sb.AppendLine(String.Format(Resources.DoitContenirAuMoinsCharactere,
								stringValidator.MinLength,
								stringValidator.MinLength <= 1 ? string.Empty : "s"));
						}

						// Only a limit below Int32.MaxValue is worth stating.
						if (stringValidator.MaxLength < Int32.MaxValue)
						{
							sb.AppendLine(String.Format(Resources.PeutContenirJusquA0Charactere1,
								stringValidator.MaxLength, stringValidator.MinLength <= 1 ? string.Empty : "s"));
						}
					}
					else if (validator is System.Configuration.IntegerValidatorAttribute)
					{
						System.Configuration.IntegerValidatorAttribute integerValidator = validator as System.Configuration.IntegerValidatorAttribute;
						if (integerValidator.MinValue > 0 && integerValidator.MaxValue < Int32.MaxValue)
							sb.AppendLine(String.Format(Resources.DoitetreComprisEntre0Et1, integerValidator.MinValue, integerValidator.MaxValue));
						else if (integerValidator.MinValue > 0 && integerValidator.MaxValue == Int32.MaxValue)
							sb.AppendLine(String.Format(Resources.DoitetreSuperieura0, integerValidator.MinValue));
						else if (integerValidator.MinValue == 0 && integerValidator.MaxValue != Int32.MaxValue)
							sb.AppendLine(String.Format(Resources.DoitetreInferieura0, integerValidator.MaxValue));
					}
					else if (validator is System.Configuration.LongValidatorAttribute)
					{
						System.Configuration.LongValidatorAttribute longValidator = validator as System.Configuration.LongValidatorAttribute;
						if (longValidator.MinValue > 0 && longValidator.MaxValue < Int64.MaxValue)
							sb.AppendLine(String.Format(Resources.DoitetreComprisEntre0Et1, longValidator.MinValue, longValidator.MaxValue));
						else if (longValidator.MinValue > 0 && longValidator.MaxValue == Int64.MaxValue)
							sb.AppendLine(String.Format(Resources.DoitetreSuperieura0, longValidator.MinValue));
						else if (longValidator.MinValue == 0 && longValidator.MaxValue != Int64.MaxValue)
							sb.AppendLine(String.Format(Resources.DoitetreInferieura0, longValidator.MaxValue));
					}
					else if (validator is System.Configuration.RegexStringValidatorAttribute)
						sb.AppendLine(Resources.SoumisaLaValidationDUneExpressionReguliere);
				}
				return sb.ToString();
			}
		}

		public Visibility ViewDescription
		{
			get
			{
				// The description is rebuilt on each read. Hidden, unlike Collapsed, keeps the
				// layout space reserved.
				return !string.IsNullOrEmpty(Description) ? Visibility.Visible : Visibility.Hidden;
			}
		}
		#endregion

		/// <summary>
		/// Minimum value
		/// </summary>
		public int Minimum
		{
			get;
			set;
		}

		/// <summary>
		/// Maximum valeur
		/// </summary>
		public int Maximum
		{
			get;
			set;
		}

		/// <summary>
		/// Type de la propriete
		/// </summary>
		public Type Type
		{
			get;
			set;
		}

		/// <summary>
		/// Tag assign&#233;
		/// </summary>
		public object Tag { get; set; }


		private bool _isInError;
		public bool IsInError
		{
			get
			{
				return _isInError;
			}
			protected set
			{
				// Notifies only on a real change, for IsInError and the three properties derived
				// from it.
				if (_isInError == value)
					return;
				_isInError = value;
				MyPropertyChanged("IsInError");
				MyPropertyChanged("VisibleError");
				MyPropertyChanged("VisibilityCanValidate");
				MyPropertyChanged("CanValidate");
			}
		}

		public bool CanValidate { get { return !_isInError; } }

		/// <summary>
		/// Checks a candidate value without setting it. The first validator that throws marks the
		/// error and stops the check; the error clears only when all of them pass.
		/// </summary>
		public virtual void Validator(object value)
		{
			foreach (ConfigurationValidatorAttribute validator in _lstValidator)
			{
				try
				{
					validator.ValidatorInstance.Validate(value);
				}
				catch (Exception)
				{
					IsInError = true;
					return;
				}
			}

			IsInError = false;
		}

		public string InvalidCharacters
		{
			get;
			set;
		}

		protected Type ValidatorType
		{
			get;
			set;
		}

		protected int MinLength
		{
			get;
			set;
		}

		protected int MaxLength
		{
			get;
			set;
		}

		public Visibility VisibleError
		{
			get
			{
				return IsInError ? Visibility.Visible : Visibility.Collapsed;
			}
		}

		public Visibility VisibilityCanValidate
		{
			get
			{
				return !IsInError ? Visibility.Visible : Visibility.Collapsed;
			}
		}

		/// <summary>
		/// Starts true and is replaced by the property's own CanWrite in the constructor. After
		/// that, designer attributes can only turn it off.
		/// </summary>
		protected bool _CanWrite = true;
		public bool CanWrite
		{
			get
			{
				return _CanWrite;
			}
		}

		#endregion

		#region implements

		protected ConfigProperty()
		{
			// Defaults to the full int range; an IntegerValidatorAttribute narrows it.
			Minimum = int.MinValue;
			Maximum = int.MaxValue;
		}
		protected ConfigProperty(MemberInfo propertyinfo, ElementSection instance)
			: this()
		{
			MemberInfo = propertyinfo;
			Instance = instance;
			// Every notification this row raises reaches the owning section's handler.
			PropertyChanged += new PropertyChangedEventHandler(instance.ConfigProperty_PropertyChanged);

			// Only PropertyInfo members get a type, validators, attributes and the read check;
			// other members keep the defaults.
			if (propertyinfo is PropertyInfo)
			{
				PropertyInfo property = propertyinfo as PropertyInfo;
				Type = property.PropertyType;

				// CanWrite is taken before the attributes are read, so a read-only designer can
				// still lower it afterwards.
				_CanWrite = property.CanWrite;
				SetValidator(property);
				SetPropertie(property);
				try
				{
					// Reading Value once at construction sets IsInError from whether the member
					// can be read.
					var value = Value;
				}
				catch (Exception)
				{
					MessageBox.Show(String.Format(CultureInfo.CurrentCulture, Resources.TheValueOf01CanTBeRead,
						property.ReflectedType.Name, property.Name));
				}

			}
		}

		private void SetValidator(PropertyInfo propertyinfo)
		{
			// Only the first IntegerValidatorAttribute is used, and its range is copied to Minimum
			// and Maximum.
			IntegerValidatorAttribute iva = Attribute.GetCustomAttributes(propertyinfo,
			typeof(IntegerValidatorAttribute)).FirstOrDefault() as IntegerValidatorAttribute;
			if (iva != null)
			{

				Minimum = iva.MinValue;
				Maximum = iva.MaxValue;
			}
			// Only the first StringValidatorAttribute is used; its limits and validator type are
			// kept.
			StringValidatorAttribute sva = Attribute.GetCustomAttributes(propertyinfo,
				typeof(StringValidatorAttribute)).FirstOrDefault() as StringValidatorAttribute;

			if (sva != null)
			{
				InvalidCharacters = sva.InvalidCharacters;
				MaxLength = sva.MaxLength;
				MinLength = sva.MinLength;
				ValidatorType = sva.ValidatorType;
			}
		}

		private void SetPropertie(PropertyInfo propertyinfo)
		{
			// The member's own attributes are applied first and the template's after them. Later
			// ones overwrite Description and DisplayName, so the template's text wins, while
			// validators accumulate from both.
			Attribute[] attributes = Attribute.GetCustomAttributes(propertyinfo);
			if (attributes != null)
				foreach (Attribute attribute in attributes)
					SetProperty(attribute);

			// on peut assi&#233;ger au global de l'element
			var type = DictionaryTemplate.Get(propertyinfo.ReflectedType, Instance);
			if (type == null)
				return;

			// A template type without a property of the same name adds nothing.
			PropertyInfo templateProperty = type.GetProperty(propertyinfo.Name);
			if (templateProperty == null)
				return;

			attributes = Attribute.GetCustomAttributes(templateProperty);
			foreach (Attribute attribute in attributes)
			{
				if (DictionaryTemplate.AttributIsForMe(Instance, attribute))
					SetProperty(attribute);
			}
		}

		private void SetProperty(Attribute attribute)
		{
			// The flags are combined with AND, so once any designer marks the member read-only it
			// stays read-only.
			if (TypeHelper.IsOfType(attribute.GetType(), typeof(CustomDesignerAttribute)))
				_CanWrite = _CanWrite && !(attribute as CustomDesignerAttribute).ReadOnly;

			// A designer with a PathName applies only when that path equals this element's path or
			// its parent's path; an empty PathName applies everywhere.
			if (TypeHelper.IsOfType(attribute.GetType(), typeof(CustomDesignerAttribute)))
			{

				//// gestion des editeurs personnalis&#233;s
				CustomDesignerAttribute designer = (CustomDesignerAttribute)attribute;
				//des editeurs personnalis&#233;s ne se font que sur une propri&#233;t&#233; precise
				if (!string.IsNullOrEmpty(designer.PathName) && (designer.PathName != Instance.ParentItem.Path) && (designer.PathName != Instance.Path))
					return;

				//// on en peut stocker qu'un seul
				if (!(attribute is LinkCustomDesignerAttribute))
				{
					// Only one editor is kept; one tied to a specific path is not replaced by
					// later ones. A link is no editor: it goes to Urls below.
					if (Editor == null || string.IsNullOrEmpty(Editor.PathName))
						Editor = attribute as CustomDesignerAttribute;
					return;
				}

				//// c'est une url
				if (attribute is LinkCustomDesignerAttribute)
				{
					Urls.Add((attribute as LinkCustomDesignerAttribute).Url);
					return;
				}

				return;

			}

			if (attribute is ConfigurationValidatorAttribute)
			{
				// Validators from the member and from the template are all appended, and each one
				// is run and described.
				_lstValidator.Add(attribute as ConfigurationValidatorAttribute);
				return;
			}

			if (attribute is DescriptionAttribute)
			{
				Description = (attribute as DescriptionAttribute).Description;
				return;
			}

			if (attribute is DisplayNameAttribute)
			{
				DisplayName = (attribute as DisplayNameAttribute).DisplayName;
				return;
			}
		}
		#endregion

		#region Integration CommandProcedure

		public event EventHandler<EditorEventArgs> ConfigurationEventHandler;
		/// <summary>
		/// Wraps the section in EditorEventArgs and raises the event; nothing happens when there is
		/// no subscriber.
		/// </summary>
		protected void ConfigurationEventHandlerEvent(object sender, IElementSection section)
		{
			if (ConfigurationEventHandler != null)
				ConfigurationEventHandler(sender, new EditorEventArgs(section));
		}

		#endregion

		#region method

		/// <summary>
		/// Ex&#233;cute l'&#233;diteur s'il existe
		/// </summary>
		public abstract void RunEditor();

		/// <summary>
		/// Ouvre une selection d'un fichier
		/// </summary>
		public abstract void Selector();

		#endregion
		/// <summary>
		/// Only Value is renotified, so bindings re-read the element, for example after it changed
		/// without going through the setter.
		/// </summary>
		public void RefreshForm()
		{
			MyPropertyChanged("Value");
		}
	}
}

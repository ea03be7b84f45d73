using System;
using System.Collections.Generic;
using System.Linq;
using System.Windows.Controls;
using System.Windows;
using nortenia.editor.Configuration;
using System.Configuration;
using System.Xml.Linq;
using nortenia.Helpers;
using System.Collections;
using nortenia.Configuration;
using nortenia.Collections;
using System.Reflection;
using nortenia.Exceptions;
using attribut = System.ComponentModel;

using nortenia.Editor.Configuration.Templates;
using nortenia.Editor.Configuration.Templates.Boxs;

using Microsoft.Win32;
using System.ComponentModel;
using System.Windows.Media;
using nortenia.Editor.Configuration.Messages;



namespace nortenia.Editor.Configuration
{
	/// <summary>
	/// Description of ElementSection.
	/// </summary>
	public class ElementSection : TreeViewItem, IElementSection
	{
		/// <summary>
		/// Exclude types that are describe into the brut xml.
		/// </summary>
		public const string ExcludeType = "|webRequestModules|system.windows.forms|uri|system.diagnostics|authenticationModules|connectionManagement|protocols|httpModules|webControls|deviceFilters|partialTrustVisibleAssemblies|urlMappings|clientTarget|webParts|sqlCacheDependency|outputCacheSettings|defaultProxy|mobileControls|customErrors|healthMonitoring|pages|system.serviceModel.activation|compilation|webServices|LockAllAttributesExcept|LockElements|LockAllElementsExcept|LockAllAttributesExcept|LockAttributes|system.web.extensions|system.serviceModel|CurrentConfiguration|ElementInformation|BindingCollectionElement|SectionInformation|EndpointCollectionElement|CustomBindingElementCollection|";
		
		/// <summary>
		/// True if the element can be removed.
		/// </summary>
		private bool? _candel = null;

		/// <summary>
		/// Find if the name is base with property Name in section is present. 
		/// </summary>
		private bool NameIsBind;

		#region  Constructors

		/// <summary>
		/// Constructor for a section, derivated from ConfigurationSection. 
		/// </summary>
		/// <param name="parentItem">The parent class.</param>
		/// <param name="section">The element to read.</param>
		public ElementSection(ElementSection parentItem, ConfigurationSectionCollection sections, string name, int depth)
		{
			// The action table is built before the depth check so even an ignored node has a
			// non-null ButtonActions.
			ButtonActions = new TableCollection<IElementAction, string>(c => (c as IElementAction).ActionName);

			// depth is the remaining depth budget; at zero the node is marked Ignore and the
			// caller drops it. Each level passes one less, so a value of 10 allows ten levels
			// below this node.
			if (depth == 0)
			{
				Ignore = true;
				return;
			}
			depth--;

			Header = new TitleTreeview() 
			{ 
				Context = new ContainerHeader(false) 
				{ 
					Label = name,
					ImageSource = "root.png"
				}
			};
			// Add string Name of current section to a tool tip
			ToolTip = name;
			ParentItem = parentItem;
			// A section that throws while loading is reported through Datas.NotifyError and
			// skipped, so one bad section never stops the rest of the tree from loading.
			foreach (string key in sections.Keys)
			{
				// Names are matched with the pipe delimiters on both sides, so "pages" is excluded
				// but a name that merely contains it, such as "pagesX", is not.
				if (ExcludeType.Contains("|" + key + "|"))
					continue;

				ConfigurationSection section;

				try
				{

					// The resolver's last-resolve list is cleared before each lazy fetch so it
					// only records what this one section needed.
					Datas.Lazy.Resolver.LastResolve.Clear();
					section = Datas.Lazy.GetObject<ConfigurationSection>(() => sections[key]);
					if (!Datas.ShowNode(section))
						continue;
				
					ElementSection childItem = new ElementSection(this, section, key, depth);

					if (childItem.Ignore)
						continue; 

					childItem.ViewAddItemCollection = Visibility.Collapsed;
					this.Items.Add(childItem);
				}
				catch (Exception e)
				{
					Datas.NotifyError(key, e);
				}

			}
		}

		/// <summary>
		/// Constructor for a section, non derivated from ConfigurationSection.
		/// </summary>
		/// <param name="parentItem">The parent class.</param>
		/// <param name="section">The element to read.</param>
		public ElementSection(ElementSection parentItem, ConfigurationElement section, string name, int depth)
		{
			ButtonActions = new TableCollection<IElementAction, string>(c => (c as IElementAction).ActionName);

			// The depth and visibility checks run before any state is set, so an ignored node
			// keeps a null ConfigurationElement and no header.
			if (depth == 0 || !Datas.ShowNode(section))
			{
				Ignore = true;
				return;
			}
			depth--;

			ParentItem = parentItem;
			ConfigurationElement = section;

			ConfigurationSection configurationSection = ConfigurationElement as ConfigurationSection;
			if (configurationSection != null)
				SectionInformation = configurationSection.SectionInformation;

			// The exclusion test runs on the display name from OverrideName, not on the raw key,
			// so a template display name can hide or reveal a node.
			name = OverrideName(name);

			if (ExcludeType.Contains("|" + name + "|"))
			{
				Ignore = true;
				return;
			}

			if (ConfigurationElement is ConfigurationSection && ConfigurationElement.ElementInformation.IsPresent)
			{
				SectionInformation info = (ConfigurationElement as ConfigurationSection).SectionInformation;
				// Raw XML is read only when the section is present in the file; an inherited
				// section has none to parse.
				RawXml = XElement.Parse(info.GetRawXml());
				ToolTip = info.GetRawXml();
			}
			// Add string of configuration.
			SetHeader(name, name, ConfigurationElement.GetType(), !ConfigurationElement.ElementInformation.IsPresent);		

			// Add string Name of current element to a tool tip
			ToolTip = name;

			// Build runs before the collection buttons are chosen because it sets
			// HasCollectionType, which that test reads.
			Build(name, depth);

			// Add configuration buttons options
			if (HasCollectionType.ToString().EndsWith("Collection"))
			{
				ButtonFactory.FindButtonCollection(this);
			}

			ButtonFactory.ButtonClass(this, ButtonActions);

			TestErrors();

		}

		public void Build(string name, int depth)
		{

			// Items are cleared first so that calling Build again, as SetRawXml does, replaces the
			// children instead of duplicating them.
			this.Items.Clear();

			if (ConfigurationElement != null)
			{
				Type type = ConfigurationElement.GetType();

				// Enumerable elements list their members as children; any other element lists its
				// ConfigurationElement-typed properties instead.
				if (type.IsOfType(typeof(IEnumerable)))
				{
					LoadItemSectionEnumerable(ConfigurationElement.GetType().Name, depth);
				}
				else
				{
					LoadChildren(depth);
				}
			}
			
		}

		public void TestErrors()
		{
			// The error marker is reset first so that a later call clears it once the errors are
			// gone.
			ContextTitle.SectionInError = Visibility.Hidden;
			if (ConfigurationElement != null && ConfigurationElement.ElementInformation.Errors.Count >= 1)
			{
				ContextTitle.SectionInError = Visibility.Visible;
				foreach (ConfigurationException exception in ConfigurationElement.ElementInformation.Errors)
				{

					nortenia.Editor.Configuration.Messages.MessageTextError msg = new nortenia.Editor.Configuration.Messages.MessageTextError(Datas.Messages, exception.Message, TypeMessage.Error)
					{
						Label = Properties.Resources.Close,
						Line = exception.Line
					};
					// The close action removes this message from the list that holds it.
					msg.action = () =>
					{
						msg.List.Remove(msg);
					};
					Datas.Messages.Add(msg);
				}
			}
		}


		/// <summary>
		/// Constructor for a section group.
		/// </summary>
		/// <param name="parentItem">The parent class.</param>
		/// <param name="sectiongroup">Group to be read.</param>
		public ElementSection(ElementSection parentItem, ConfigurationSectionGroup sectiongroup, string name, int depth)
		{
			ButtonActions = new TableCollection<IElementAction, string>(c => (c as IElementAction).ActionName);

			// This is a substring test on the literal, so any name contained in "scripting" is
			// ignored, including the empty string.
			if (depth == 0 || "scripting".Contains(name))
			{
				Ignore = true;
				return;
			}
			depth--;


			ParentItem = parentItem;

			SetHeader(name, name, null, !sectiongroup.IsDeclared);
			// Add string Name of current element to a tool tip
			ToolTip = name;
			HasGroup = true;
			Group = sectiongroup;
			
			// Children are loaded only after the header, Group and HasGroup are set on this node.
			LoadChildren(sectiongroup, depth);
		}
		#endregion

		#region Private Functions
		/// <summary>
		/// Load children of current item with type ConfigurationElement.
		/// </summary>
		private void LoadChildren(int depth)
		{
			foreach (PropertyInfo prop in ConfigurationElement.GetType().GetProperties())
			{

				if (ExcludeType.Contains("|" + prop.Name + "|"))
					continue;

				if (prop.PropertyType.IsOfType(typeof(ConfigurationElement)))
				{
					// An indexed property such as an indexer is read by position up to the
					// element's Count property; the 100 is never used because count is overwritten
					// before it is passed on.
					if (prop.GetIndexParameters().Count() > 0)
					{
						int count = 100;
						foreach (PropertyInfo countProperty in ConfigurationElement.GetType().GetProperties())
						{
							if (countProperty.Name.ToLower() == "count")
							{
								count = (int)countProperty.GetValue(ConfigurationElement, null);
								if (count > 0)
									LoadItemSectionCollection(prop, depth, count--);
							}
						}
					}
					else
					{
						LoadItemSectionProperties(prop, depth);
					}
				}

			}
		}

		/// <summary>
		/// Load children of current item with type ConfigurationSectionGroup.
		/// </summary>
		/// <param name="sectiongroup"></param>
		private void LoadChildren(ConfigurationSectionGroup sectiongroup, int depth)
		{
			if (!Datas.ShowNode(sectiongroup))
				return;

			foreach (string key in sectiongroup.SectionGroups.Keys)
			{
				ConfigurationSectionGroup childGroup = sectiongroup.SectionGroups[key];
				if (!Datas.ShowNode(childGroup))
					continue;

				ElementSection newsectiongroup = new ElementSection(this, childGroup, key, depth);

				if (!newsectiongroup.Ignore)
					this.Items.Add(newsectiongroup);
			}

			foreach (string key in sectiongroup.Sections.Keys)
			{
				if (ExcludeType.Contains("|" + key + "|"))
					continue;

				ConfigurationSection section;
				try
				{
					Datas.Lazy.Resolver.LastResolve.Clear();
					section =  Datas.Lazy.GetObject<ConfigurationSection>(() => sectiongroup.Sections[key]);
					if (!Datas.ShowNode(section))
						continue;
					ElementSection newsection = new ElementSection(this, section, key, depth);

					if (newsection.Ignore || newsection.ConfigurationElement == null)
						continue;

					newsection.ViewAddItemCollection = Visibility.Collapsed;
					this.Items.Add(newsection);
				}
				catch (Exception e)
				{
					Datas.NotifyError(key, e);
				}

			}
		}
		/// <summary>
		/// Load section item of the current config element stored in a property
		/// </summary>
		/// <param name="prop">Property information.</param>
		private void LoadItemSectionProperties(PropertyInfo prop, int depth)
		{

			ConfigurationElement elem;
			string eltName = ConfigurationHelper.ResolveConfigurationName(prop);
			try
			{
				Datas.Lazy.Resolver.LastResolve.Clear();
				elem = Datas.Lazy.GetObject<ConfigurationElement>(() => (ConfigurationElement)prop.GetValue(ConfigurationElement, null));

				// A property that returns the element itself is skipped; following it would nest
				// the same element under itself until the depth budget runs out.
				if (elem == ConfigurationElement)
					return;

				ElementSection nouveau = new ElementSection(this, elem, eltName, depth);

				if (nouveau.Ignore)
					return;

				// The child copies the parent's inherited marker, so a section that is not in the
				// file shows its sub-elements as not in the file too.
				nouveau.ContextTitle.Inherited = ContextTitle.Inherited;

				this.Items.Add(nouveau);
			}
			catch (Exception e)
			{
				Datas.NotifyError(prop, e);
			}
			
		}


		/// <summary>
		/// Load section item of the current config element stored in an collection
		/// </summary>
		/// <param name="prop"></param>
		/// <param name="count"></param>
		private void LoadItemSectionCollection(PropertyInfo prop, int depth, int countmax)
		{
			for (int i = 0; i < countmax; i++)
			{
				ConfigurationElement elem;
				try
				{
					elem = (ConfigurationElement)prop.GetValue(ConfigurationElement, new object[] { i });
				}
				catch (Exception e)
				{
					// The first index that fails to read stops the loop, so the later indices are
					// not tried.
					Datas.NotifyError(prop, e);
					break;
				}

				string eltName = ConfigurationHelper.ResolveName(prop);

				AddItemFromCollection(eltName, depth, elem);
				DetermineTypeCollection();
			}
		}

		private void LoadItemSectionEnumerable(string name, int depth)
		{
			IEnumerable enumerable = (IEnumerable)ConfigurationElement;
			ContextTitle.ImageSource = "List.png";
			DetermineTypeCollection();
			foreach(ConfigurationElement element in enumerable)
			{
				AddItemFromCollection(name, depth, element);
			}
		}

		internal IElementSection AddItemFromCollection(string name, int depth, ConfigurationElement element)
		{
			// The label prefers the "key" of a key/value item, then a string "name", then a string
			// "type", and falls back to the name passed in.
			name = SearchName(name, element);
			

			ElementSection item = new ElementSection(this, element, name, depth);
			// An item left out (depth used up, hidden or excluded name) has no header and is not shown.
			if (item.Ignore)
				return null;
			// Items of a collection can always be deleted, whatever CanDel would work out on its
			// own.
			item.CanDel = true;

			// The image is looked up by the grandparent's label, not by the item's own name, and
			// the item name is used only when that label is empty.
			string label = DynamicHelper.Property<object>(((ParentItem as ElementSection).Header as System.Windows.Controls.UserControl).DataContext, "Label", "");

			if (string.IsNullOrEmpty(label))
				label = name;

			// Once an item has been added from a collection, this node no longer follows later
			// "Name" changes in ConfigProperty_PropertyChanged.
			NameIsBind = true;

			item.ContextTitle.ImageSource = GetImage(label, element.GetType());
			item.ContextTitle.Inherited = Visibility.Hidden;

			this.Items.Add(item);

			return item;
		}

		private static string SearchName(string name, ConfigurationElement element)
		{
			Type type = element.GetType();
			PropertyInfo prop = null;
			if (type.IsOfType(typeof(KeyValueConfigurationElement)))
			{
				if (element.PropertyTryGet("key", ref prop) && prop.PropertyType == typeof(string))
				{
					name = (string)prop.GetValue(element, null);
				}
			}
			else if (element.PropertyTryGet("name", ref prop) && prop.PropertyType == typeof(string))
			{
				name = (string)prop.GetValue(element, null);
			}

			if (string.IsNullOrEmpty(name))
			{
				if (element.PropertyTryGet("type", ref prop) && prop.PropertyType == typeof(string))
				{
					name = (string)prop.GetValue(element, null);
				}
			}

			return name;
		}

		private string OverrideName(string name)
		{
			if (ConfigurationElement != null)
			{
				Type type = ConfigurationElement.GetType();

				type = DictionaryTemplate.Get(type, this);
				if (type != null)
				{
					string overName = type.DisplayName();
					if (!string.IsNullOrEmpty(overName))
						return overName;
				}
				
			}
			return name;
		}

		private string GetImage(string name,Type type)
		{
			// Images are looked up by name; an unknown name gets the default folder icon.
			if (Datas.Images.ContainsKey(name))
				return (string)Datas.Images[name];

			return "dossier.png";
		}

		public void SetName(string name)
		{
			if (ContextTitle != null)
			{
				ContextTitle.Label = name;
				ToolTip = name;
			}
		}

		/// <summary>
		/// Set header depend of section result.
		/// </summary>
		/// <param name="image">Name of image with is display header.</param>
		/// <param name="name">Element in config file name.</param>
		public void SetHeader(string name, string image, Type type, bool inherited)
		{
			ContextTitle = new ContainerHeader(inherited) 
			{ 
			
						Label = name,
						ImageSource = GetImage(image, type) 
					
			};
			Header = new TitleTreeview() 
			{ 
				Context = ContextTitle
			};

			ToolTip = name;
		}

		/// <summary>
		/// Find and set type of current collection.
		/// </summary>
		private void DetermineTypeCollection()
		{
			if (ConfigurationElement is ConnectionStringSettingsCollection)
			{
				HasCollectionType = EnumTypeConfiguration.ConnectionStringsCollection;
			}
			else if (ConfigurationElement is ProviderSettingsCollection)
			{
				HasCollectionType = EnumTypeConfiguration.ProvidersCollection;
			}
			else if (ConfigurationElement is KeyValueConfigurationCollection)
			{
				HasCollectionType = EnumTypeConfiguration.KeyValueCollection;
			}
			else if (ConfigurationElement.GetType().IsOfType(typeof(ConfigurationElementCollection)))
			{
				switch ((ConfigurationElement as ConfigurationElementCollection).CollectionType)
				{
					case ConfigurationElementCollectionType.AddRemoveClearMap:
						HasCollectionType = EnumTypeConfiguration.AddRemoveClearMapCollection;
						break;
					case ConfigurationElementCollectionType.AddRemoveClearMapAlternate:
						HasCollectionType = EnumTypeConfiguration.AddRemoveClearMapAlternateCollection;
						break;
					case ConfigurationElementCollectionType.BasicMap:
						HasCollectionType = EnumTypeConfiguration.BasicMapCollection;
						break;
					case ConfigurationElementCollectionType.BasicMapAlternate:
						HasCollectionType = EnumTypeConfiguration.BasicMapAlternateCollection;
						break;
					default:
						HasCollectionType = EnumTypeConfiguration.UndefinedCollection;
						break;

				}
				// The switch result is always overwritten here, so every other
				// ConfigurationElementCollection ends up as ComplexCollection.
				HasCollectionType = EnumTypeConfiguration.ComplexCollection;
				IsComplexCollection = true;
			

			}
			else
			{
				HasCollectionType = EnumTypeConfiguration.UndefinedCollection;
			}
		}

		#endregion

		#region Base Property
		public Visibility ViewAddItemCollection { get; set; }
		/// <summary>
		/// If True, the element will be not showed.
		/// </summary>
		public bool Ignore { get; set; }

		/// <summary>
		/// Configuration element refering to current section.
		/// </summary>
		public ConfigurationElement ConfigurationElement { get; set; }

		/// <summary>
		/// If true, current section has a group some where in his parents.
		/// </summary>
		public bool HasGroup { get; set; }

		/// <summary>
		/// Group reffering to current section  if they have one.
		/// </summary>
		public ConfigurationSectionGroup Group { get; set; }
		/// <summary>
		/// Type of current of section collection.
		/// </summary>
		public EnumTypeConfiguration HasCollectionType { get; set; }


		public bool CanDel
		{
			get
			{
				// The first result is cached, and a value set on CanDel takes precedence over the
				// rules below.
				if (_candel.HasValue)
					return _candel.Value;

				if (ConfigurationElement != null)
				{
					if (ConfigurationElement.GetType().IsOfType(typeof(ConfigurationSection)))
					{
						// The connection strings and appSettings sections can never be deleted,
						// nor can a locked section or one that is not present in the file.
						if (ConfigurationElement.GetType().IsOfType(typeof(ConnectionStringsSection), typeof(AppSettingsSection)))
							_candel = false;
						if (ConfigurationElement.ElementInformation.IsLocked || !ConfigurationElement.ElementInformation.IsPresent)
							_candel = false;
						if (!_candel.HasValue)
							_candel = true;
					}
					else if (ConfigurationElement.GetType().IsOfType(typeof(ConfigurationElement)))
					{
						if (HasCollectionType.ToString().EndsWith("Collection"))
							_candel = false;

						if (ConfigurationElement.ElementInformation.IsLocked || !ConfigurationElement.ElementInformation.IsPresent)
							_candel = false;

						// Connection string and key/value entries can be deleted even when locked
						// or inherited, because this check runs after those rules and sets the
						// value back to true.
						if (ConfigurationElement.GetType().IsOfType(typeof(ConnectionStringSettings), typeof(KeyValueConfigurationElement)))
							_candel = true;

						if (!_candel.HasValue)
							_candel = true;
						

					}
				}

				// A node with no ConfigurationElement, such as a section group, cannot be deleted.
				if (!_candel.HasValue)
					_candel = false;
				return _candel.Value;
			}
			set
			{
				_candel = value;
			}
		}
		/// <summary>
		/// Parent class of current object.
		/// </summary>
		public IElementSection ParentItem { get; protected set; }

		/// <summary>
		/// Path of config section.
		/// </summary>
		public string Path
		{
			get
			{
				// The root has no parent and yields an empty path, so every child path starts with
				// a backslash, for example "\\system.web\\pages".
				if (ParentItem != null && Header is TitleTreeview)
					return ParentItem.Path + "\\" + ((Header as TitleTreeview).Context.Label.ToString());
				else
					return String.Empty;
			}
		}

		/// <summary>
		/// Depth in application.
		/// </summary>
		public int Level
		{
			get
			{
				// The root is level 1 and each child adds one.
				int level = (ParentItem == null) ? 0 : ParentItem.Level;
				return level + 1;
			}
		}
		#endregion

		/// <summary>
		/// Addd new item to the current collection. (<add> or <clear> action)
		/// </summary>
		/// <param name="configElement">ConfigurationElement to add.</param>
		/// <param name="name">Name of the element to add.</param>
		public IElementSection AddConfigurationElement(ConfigurationElement configElement, string name)
		{
			// If current object is a collection.
			if(HasCollectionType.ToString().EndsWith("Collection"))
				return AddItemFromCollection(name,5,configElement);
			
			else
			{
				// A new child outside a collection gets a depth budget of 10, while items added to
				// a collection get 5.
				ElementSection childItem = new ElementSection(this, configElement, name, 10);
				if (childItem.Ignore || childItem.ConfigurationElement == null)
					return null;

				childItem.ViewAddItemCollection = Visibility.Collapsed;
				this.Items.Add(childItem);
				return childItem;
			}
		}

		/// <summary>
		/// Calle when test config a property inside this class
		/// </summary>
		public void ConfigProperty_PropertyChanged(object sender,PropertyChangedEventArgs e)
		{
			if (!NameIsBind)
			{
				if (e.PropertyName == "Name")
				{
					string name = (String)(sender as IConfigProperty).Value;
					TitleTreeview controls = (TitleTreeview)Header;
					controls.Context.Label = name;
				}
			}
		}

		/// <summary>
		/// Test if this element containt another.
		/// </summary>
		public bool Contains(ConfigurationElement element)
		{
			bool found = false;

			foreach (ElementSection item in Items)
			{
				if (item.ConfigurationElement == element)
				{
					found = true;
					break;
				}
			}
			return found;

		}

		public SectionInformation SectionInformation { get; set; }

		public IEnumerable<IConfigProperty> Children { get; set; }

		public TableCollection<IElementAction, string> ButtonActions { get; set; }

		public IContainerHeader ContextTitle { get; protected set; }

		public bool IsComplexCollection { get; set; }

		public string GetElementName
		{
			get
			{
				// This works only under a ConfigurationElementCollection parent, and reads the key
				// that collection gives this element through reflection.
				if (!(ParentItem.ConfigurationElement is ConfigurationElementCollection))
					throw new Exception("Can't call GetElementName if it is not a collection context.");

				List<MethodInfo> methodinfos = AccessPrivateProperties.GetMethod(ParentItem.ConfigurationElement, "GetElementKey").ToList();
				return methodinfos.FirstOrDefault().Invoke(ParentItem.ConfigurationElement, new object[] { ConfigurationElement }).ToString();
			}
		}

		public ConfigurationSection Section
		{
			get
			{
				if( ConfigurationElement == null)
					return null;

				if (ConfigurationElement is ConfigurationSection)
					return ConfigurationElement as ConfigurationSection;

				// A plain element returns the section of its nearest ancestor that is a section.
				return ParentItem.Section;
			}
		}

		public XElement RawXml { get; set; }

		public void SetRawXml(string configurationSection)
		{
			ConfigurationSection section = ConfigurationElement as ConfigurationSection;
			section.SectionInformation.SetRawXml(configurationSection);
			// The tree is rebuilt from the new XML using the control's Name, not the section's
			// label.
			Build(Name, 10);
		}
	}
}

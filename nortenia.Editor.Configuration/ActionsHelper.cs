/*
 * Adds items to the collections behind tree nodes and removes them. The standard
 * ConnectionStringSettings, ProviderSettings and KeyValueConfiguration collections are handled
 * directly, and other collections through non-public methods found by reflection. Each add asks a
 * key with AskKey, changes the configuration collection, creates a child node with
 * AddConfigurationElement and passes that node, the collection and the add or remove methods to
 * CommandHelpers.HasAddedItemToList. Each remove changes the collection first, records the change,
 * then drops the node from the parent's Items. An empty answer from the dialog ends an add before
 * anything is changed.
 */
using System;
using System.Configuration;
using System.Linq;
using System.Reflection;
using System.Windows;
using nortenia.Configuration;
using nortenia.Editor.Configuration.Command;
using nortenia.Editor.Configuration.formWpf;
using nortenia.Editor.Configuration.Properties;

namespace nortenia.Editor.Configuration
{
    /// <summary>
    /// Adds and removes the items of collection nodes, in the configuration and in the tree, and
    /// records each change for undo.
    /// </summary>
    public static class ActionsHelper
    {
        /// <summary>
        /// Reaches the non-public instance methods CreateNewElement, BaseAdd, BaseRemove and
        /// GetElementKey on the collection's runtime type.
        /// </summary>
        const BindingFlags Protected = BindingFlags.Instance | BindingFlags.NonPublic;

        /// <summary>
        /// A new element of the collection's own kind, its key asked from the user.
        /// </summary>
        public static void AddFromBoxCollection(ElementSection section)
        {
            var collection = section.ConfigurationElement;
            // The parameterless CreateNewElement overload gives an element of the collection's own
            // kind, so no element type has to be chosen.
            var element = (ConfigurationElement)collection.GetType().GetMethod("CreateNewElement", Protected, null, Type.EmptyTypes, null).Invoke(collection, null);
            AddElement(section, element, collection.GetType().GetMethod("BaseAdd", Protected, null, new[] { typeof(ConfigurationElement) }, null));
        }

        /// <summary>
        /// A new element of type itemType, its key asked from the user, added with the method add.
        /// </summary>
        public static void AddItemToSectionProviderSettingsWithChoose(ElementSection section, Type itemType, MethodInfo add)
        {
            // Activator.CreateInstance needs itemType to have a public parameterless constructor.
            AddElement(section, (ConfigurationElement)Activator.CreateInstance(itemType), add);
        }

        public static void AddItemToSectionConnectionString(ElementSection section)
        {
            var collection = (ConnectionStringSettingsCollection)section.ConfigurationElement;
            // The key is free only when the indexer finds no entry for it, so a name already in
            // the collection is refused by the dialog.
            string name = AskKey(Resources.AddAConnectionStringItem, c => collection[c] == null);
            if (string.IsNullOrEmpty(name))
                return;
            var settings = new ConnectionStringSettings(name, string.Empty);
            // The setting is added before the change is recorded, and its connection string starts
            // empty for the user to fill in.
            collection.Add(settings);
            CommandHelpers.HasAddedItemToList(section.AddConfigurationElement(settings, name), collection,
                typeof(ConnectionStringSettingsCollection).GetMethod("Add"), null, settings, TypeChange.AddItem);
        }

        public static void AddItemToSectionProviderSettings(ElementSection section)
        {
            var collection = (ProviderSettingsCollection)section.ConfigurationElement;
            string name = AskKey(Resources.AddAItem, c => collection[c] == null);
            if (string.IsNullOrEmpty(name))
                return;
            var settings = new ProviderSettings(name, string.Empty);
            collection.Add(settings);
            CommandHelpers.HasAddedItemToList(section.AddConfigurationElement(settings, name), collection,
                typeof(ProviderSettingsCollection).GetMethod("Add"), settings, typeof(ProviderSettingsCollection).GetMethod("Remove"), name, TypeChange.AddItem);
        }

        public static void AddItemToSectionKeyValueCollection(ElementSection section)
        {
            var collection = (KeyValueConfigurationCollection)section.ConfigurationElement;
            string key = AskKey(Resources.AddAApplicationSettingsItem, c => collection[c] == null);
            if (string.IsNullOrEmpty(key))
                return;
            var element = new KeyValueConfigurationElement(key, string.Empty);
            collection.Add(element);
            CommandHelpers.HasAddedItemToList(section.AddConfigurationElement(element, key), collection,
                typeof(KeyValueConfigurationCollection).GetMethod("Add", new[] { typeof(KeyValueConfigurationElement) }), null, element, TypeChange.AddItem);
        }

        public static void RemoveConnectionString(IElementSection item, IElementSection parent)
        {
            // parent is expected to be an ElementSection, since its Items list is where the node
            // is removed from.
            var collection = (ConnectionStringSettingsCollection)parent.ConfigurationElement;
            var settings = (ConnectionStringSettings)item.ConfigurationElement;
            collection.Remove(settings);
            CommandHelpers.HasAddedItemToList(item, collection,
                typeof(ConnectionStringSettingsCollection).GetMethod("Remove", new[] { typeof(ConnectionStringSettings) }), null, settings, TypeChange.Remove);
            (parent as ElementSection).Items.Remove(item);
        }

        public static void RemoveKeyValueCollection(IElementSection item, IElementSection parent)
        {
            var collection = (KeyValueConfigurationCollection)parent.ConfigurationElement;
            var element = (KeyValueConfigurationElement)item.ConfigurationElement;
            // Key-value entries are removed by key, not by element.
            collection.Remove(element.Key);
            CommandHelpers.HasAddedItemToList(item, collection,
                typeof(KeyValueConfigurationCollection).GetMethod("Remove"), element.Key, null, element, TypeChange.Remove);
            (parent as ElementSection).Items.Remove(item);
        }

        /// <summary>
        /// Asks the string key properties of element, adds it, shows it under section and records
        /// it; undo removes it again by its key.
        /// </summary>
        private static void AddElement(ElementSection section, ConfigurationElement element, MethodInfo add)
        {
            var collection = section.ConfigurationElement;
            string name = null;
            // Only public properties marked [ConfigurationProperty] with IsKey and of type string
            // are asked, one dialog each. With keys "name" and "type" the user gets two prompts,
            // and the node is labelled with the first answer.
            foreach (var property in element.GetType().GetProperties())
            {
                var attribute = (ConfigurationPropertyAttribute)Attribute.GetCustomAttribute(property, typeof(ConfigurationPropertyAttribute));
                if (attribute == null || !attribute.IsKey || property.PropertyType != typeof(string))
                    continue;
                // Every key counts as free here, so a duplicate is caught only when add runs.
                string value = AskKey(Resources.AddAItem + " " + ConfigurationHelper.ResolveConfigurationName(property), c => true);
                // Any empty answer abandons the element before it reaches the collection.
                if (string.IsNullOrEmpty(value))
                    return;
                property.SetValue(element, value, null);
                name = name ?? value;
            }
            try
            {
                // Invoking through reflection wraps an exception from add, such as a duplicate
                // key, in TargetInvocationException.
                add.Invoke(collection, new object[] { element });
            }
            catch (TargetInvocationException ex)
            {
                MessageBox.Show(ex.InnerException.Message, Resources.Error, MessageBoxButton.OK, MessageBoxImage.Error);
                // Returning here leaves the tree and the history untouched, because the collection
                // refused the element.
                return;
            }
            // With no string key property, nothing is asked and the node takes the element type's
            // name.
            CommandHelpers.HasAddedItemToList(section.AddConfigurationElement(element, name ?? element.GetType().Name), collection, add, element,
                collection.GetType().GetMethod("BaseRemove", Protected, null, new[] { typeof(object) }, null),
                collection.GetType().GetMethod("GetElementKey", Protected, null, new[] { typeof(ConfigurationElement) }, null), TypeChange.AddItem);
        }

        private static string AskKey(string caption, Func<string, bool> isFree)
        {
            // The first validator refuses an empty key, and the second uses the caller's isFree
            // test to refuse a key already taken.
            return InputBox.ShowDialog(Resources.WriteTheKeyName, caption, string.Empty,
                new InputBoxValidator(c => !string.IsNullOrEmpty(c), Resources.WriteTheKeyName),
                new InputBoxValidator(isFree, Resources.ThisKeyAllreadyExists));
        }
    }
}

/*
 * Inspects a configuration element by reflection and fills its element section's table of button
 * actions. ButtonClass collects methods marked with CustomDesignerAction, both on the element's
 * own type and on a template type resolved for it. FindButtonCollection gives complex collections
 * a generic Add button and at most one Remove button. For other elements it defers to
 * ButtonLoopResolve, but only when the element's type carries ConfigurationCollectionAttribute.
 * ButtonLoopResolve matches public methods by name against that attribute's add, clear and remove
 * names, and passes matches to ButtonAdd and ButtonRemoveStandard. The order of additions matters,
 * because ButtonRemoveStandard checks and may replace entries already in the table.
 */
namespace nortenia.Editor.Configuration
{
    using System;
    using System.Collections.Generic;
    using System.ComponentModel;
    using System.Configuration;
    using System.Linq;
    using System.Windows.Controls;
    using System.Reflection;
    using nortenia.Editor.Configuration.Templates;
    using nortenia.Configuration.Models;
    using nortenia.Editor.Configuration.Templates.Boxs;
    using System.Globalization;
    using nortenia.Configuration;


    /// <summary>
    /// Identifier for all button in editor.
    /// </summary>
    public static class ButtonFactory
    {
        /// <summary>
        /// Buttons the class.
        /// </summary>
        /// <param name="section">The section.</param>
        /// <param name="buttonActions">The button actions.</param>
        public static void ButtonClass(IElementSection section, nortenia.Collections.TableCollection<IElementAction, string> buttonActions)
        {
            // Resolved up front so the second loop can also pick up designer actions declared on
            // the template type; a null result simply skips that loop.
            Type resolved = DictionaryTemplate.Get(section.ConfigurationElement.GetType(), section);

            // search CustomDesignerAction
            CustomDesignerAction action;
            DisplayNameAttribute name;
            foreach (var method in section.ConfigurationElement.GetType().GetMethods())
            {
                // The try sits inside the loop, so a method whose attributes can't be read only
                // produces a message box naming it and its error, and the scan goes on with the
                // next method.
                try
                {
                    action = (CustomDesignerAction)Attribute.GetCustomAttribute(method, typeof(CustomDesignerAction));
                    name = (DisplayNameAttribute)Attribute.GetCustomAttribute(method, typeof(DisplayNameAttribute));

                    if (action != null)
                    {
                        // Actions from the element's own methods call that method on the element
                        // itself through Instance; the display name is null when the method has no
                        // DisplayNameAttribute.
                        buttonActions.Add(new ElementAction(EnumAction.Editor, "Add", name != null ? name.DisplayName : null, method, TypeParametre.None, section) { Instance = section.ConfigurationElement });
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(CultureInfo.CurrentCulture,
                        nortenia.Editor.Configuration.Properties.Resources.TheElementSectionCanTBeShowedALibraryIsProbablyMissing, method.Name, ex.Message));
                }
            }

            // search in ResolveSection
            if (resolved != null)
            {
                // Unlike the first loop, exceptions raised here are not caught and reach the
                // caller.
                foreach (var method in resolved.GetMethods())
                {
                    action = (CustomDesignerAction)Attribute.GetCustomAttribute(method, typeof(CustomDesignerAction));
                    if (action != null)
                    {
                        // On the template type the attribute must carry the MethodInfo to call;
                        // the decorated method only supplies the attribute and display name, and a
                        // missing MethodInfo aborts the whole scan with an exception.
                        if (action.MethodInfo == null)
                        {
                            throw new Exception(String.Empty);
                        }

                        name = (DisplayNameAttribute)Attribute.GetCustomAttribute(method, typeof(DisplayNameAttribute));
                        // Uses the parameter kind stored in the attribute, and sets no Instance.
                        buttonActions.Add(new ElementAction(EnumAction.Properties, "Add", name != null ? name.DisplayName : null, action.MethodInfo, action.Parametre, section));
                    }
                }
            }
        }

        public static void FindButtonCollection(nortenia.Editor.Configuration.ElementSection section)
        {
            // collection
            ConfigurationCollectionAttribute collectionAttribute = (ConfigurationCollectionAttribute)Attribute.GetCustomAttribute(section.ConfigurationElement.GetType(), typeof(ConfigurationCollectionAttribute));
            if (section.IsComplexCollection)
            {
                // Add
                section.ButtonActions.Add(new ElementAction(EnumAction.Editor, "Add", "Add", delegate()
                    {
                        // The delegate runs when the button is clicked, not now, and works on the
                        // captured section.
                        ActionsHelper.AddFromBoxCollection(section);
                    }, section));

                //  remove (methoimplyinterface basic property type)
                List<MethodInfo> removeMethods = AccessPrivateProperties.GetMethod(section.ConfigurationElement, "Remove");
                // Remove(ConfigurationElement) is preferred; only when no such overload exists
                // does a Remove(string) overload serve instead.
                MethodInfo methodinfo = AccessPrivateProperties.Where(removeMethods, new { Param1 = typeof(ConfigurationElement) }).FirstOrDefault();

                if (methodinfo != null)
                {
                    section.ButtonActions.Add(new ElementAction(EnumAction.RemoveFromCollection, "Remove", "Remove", methodinfo, TypeParametre.Object, section) { IsForChildren = true });
                }
                else
                {
                    // and name corresponding
                    foreach (var remove in AccessPrivateProperties.Where(removeMethods, new { Param1 = typeof(string) }))
                    {
                        section.ButtonActions.Add(new ElementAction(EnumAction.RemoveFromCollection, "Remove", "Remove", remove, TypeParametre.String, section) { IsForChildren = true });
                        // The break limits it to one Remove button even when several string
                        // overloads match.
                        break;
                    }
                }
            }
            else if(collectionAttribute != null)
            {
                ButtonLoopResolve(section, collectionAttribute);
            }            
        }

        private static void ButtonLoopResolve(nortenia.Editor.Configuration.ElementSection section, ConfigurationCollectionAttribute collectionAttribute)
        {
            ElementAction action;
            // Every public method, each overload included, is compared case-insensitively with the
            // three names from the attribute; empty or null names are skipped, and each match adds
            // its own button.
            foreach (var item in section.ConfigurationElement.GetType().GetMethods())
            {
                if (!string.IsNullOrEmpty(collectionAttribute.AddItemName) && collectionAttribute.AddItemName.ToLower() == item.Name.ToLower())
                {
                    // AddItemName method
                    ButtonAdd(section, collectionAttribute, item);
                }

                if (!string.IsNullOrEmpty(collectionAttribute.ClearItemsName) && collectionAttribute.ClearItemsName.ToLower() == item.Name.ToLower())
                {
                    // The Clear action keeps the method's own name as its action name and calls it
                    // on the element with no argument.
                    action = new ElementAction(EnumAction.Method, item.Name, "Clear", item, TypeParametre.None, section) { Instance = section.ConfigurationElement };
                    section.ButtonActions.Add(action);
                }

                if (!string.IsNullOrEmpty(collectionAttribute.RemoveItemName) && collectionAttribute.RemoveItemName.ToLower() == item.Name.ToLower())
                {
                    // RemoveItemName method
                    ButtonRemoveStandard(section, collectionAttribute, item);
                }
            }
        }

        private static void ButtonRemoveStandard(ElementSection section, ConfigurationCollectionAttribute collectionAttribute, MethodInfo item)
        {
            ParameterInfo[] param = item.GetParameters();
            // Only one-parameter remove methods become buttons; overloads with any other parameter
            // count are ignored.
            if (param != null && param.Length == 1)
            {
                // Item only when the parameter is exactly the collection's ItemType, otherwise
                // None; for example Remove(string) on a collection of some element type gives
                // None.
                TypeParametre typeparametre = param != null && param.Length > 0 && param[0].ParameterType == collectionAttribute.ItemType ? TypeParametre.Item : TypeParametre.None;
                ElementAction action = new ElementAction(EnumAction.RemoveFromCollection, item.Name, "Remove", item, typeparametre, null) { IsForChildren = true };

                // add by default method was added in AddbuttonClass
                // Remove(string) method
                // Remove(TypeItem) method
                if (typeparametre == TypeParametre.Item && section.ButtonActions.ContainsKeyFrom(action))
                {
                    // The order in which overloads are visited decides the path. If Remove(string)
                    // came first and is stored as None, it is dropped here so the typed
                    // Remove(ItemType) can be added below. If the typed overload came first, the
                    // later string overload finds the name taken and is not added.
                    IElementAction previous = section.ButtonActions[action.ActionName];
                    if (previous.Parameter == TypeParametre.None)
                    {
                        section.ButtonActions.Remove(previous);
                    }
                }

                // avoid twice time the Remove(xxxxxxElement item)
                if (!section.ButtonActions.ContainsKeyFrom(action))
                {
                    // This check also keeps a second action under the same name, such as a
                    // repeated typed overload, out of the table.
                    section.ButtonActions.Add(action);
                }
            }
        }

        private static void ButtonAdd(ElementSection section, ConfigurationCollectionAttribute collectionAttribute, MethodInfo item)
        {
            ParameterInfo[] param = item.GetParameters();
            ElementAction action = null;

            // A parameterless add gets a button that calls the method directly on the element;
            // that action is only added to the table at the end.
            if (param == null || param.Length == 0)
            {
                // add 0 parameter
                action = new ElementAction(EnumAction.Editor, item.Name, "Add item", item, TypeParametre.None, section) { Instance = section.ConfigurationElement };
            }

            // The parameter-count branches are tested independently, and counts other than 0, 1 or
            // 2 add nothing.
            if (param != null && param.Length == 1)
            {
                // add 1 parameter
                Type instance = section.ConfigurationElement.GetType();
                // The one-parameter overload of KeyValueConfigurationCollection adds no button
                // here; its Add(string key, string value) overload reaches the key/value branch
                // when the loop visits it.
                if (instance == typeof(System.Configuration.KeyValueConfigurationCollection))
                {
                    return; // implemented addbutton class
                }
                else if (instance == typeof(ConnectionStringSettingsCollection))
                {
                    // Known collection types get dedicated helpers. Any other one-parameter add
                    // gets a helper that receives the item type and the add method, both captured
                    // for when the button is clicked.
                    section.ButtonActions.Add(new ElementAction(EnumAction.Editor, "Add", nortenia.Editor.Configuration.Properties.Resources.AddAItem,
                        delegate
                        {
                            ActionsHelper.AddItemToSectionConnectionString(section);
                        }, section));
                }
                else if (instance == typeof(ProviderSettingsCollection))
                {
                    section.ButtonActions.Add(new ElementAction(EnumAction.Editor, "Add", nortenia.Editor.Configuration.Properties.Resources.AddAItem,
                        delegate
                        {
                            ActionsHelper.AddItemToSectionProviderSettings(section);
                        }, section));
                }
                else
                {
                    section.ButtonActions.Add(new ElementAction(EnumAction.Editor, "Add", nortenia.Editor.Configuration.Properties.Resources.AddAItem,
                        delegate
                        {
                            ActionsHelper.AddItemToSectionProviderSettingsWithChoose(section, collectionAttribute.ItemType, item);
                        }, section));
                }
            }

            // Requires the exact parameter names key and value as well as string types, so a
            // two-string overload with other names adds nothing.
            if (param != null && param.Length == 2 && param[0].Name == "key" && param[0].ParameterType == typeof(string) && param[1].Name == "value" && param[1].ParameterType == typeof(string))
            {
                // add app settings (a name and a value)
                // blockoption
                section.ButtonActions.Add(new ElementAction(EnumAction.Editor, "Add", nortenia.Editor.Configuration.Properties.Resources.AddAApplicationSettingsItem,
                    delegate
                    {
                        ActionsHelper.AddItemToSectionKeyValueCollection(section);
                    }, section));
            }

            if (action != null)
            {
                section.ButtonActions.Add(action);
            }
        }
    }
}

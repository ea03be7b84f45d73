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
        /// <param name="ButtonActions">The button actions.</param>
        public static void ButtonClass(IElementSection section, nortenia.Collections.TableCollection<IElementAction, string> ButtonActions)
        {
            // Resolved is a companion type whose CustomDesignerAction methods add property-level
            // actions; it is null when no template is registered for the element type.
            Type resolved = DictionaryTemplate.Get(section.ConfigurationElement.GetType(), section);

            // search CustomDesignerAction
            CustomDesignerAction action;
            DisplayNameAttribute name;
            foreach (var n in section.ConfigurationElement.GetType().GetMethods())
            {
                // Reading attributes can fail when an assembly they reference cannot be loaded, so
                // each method is guarded and reported on its own instead of aborting the scan.
                try
                {
                    action = (CustomDesignerAction)Attribute.GetCustomAttribute(n, typeof(CustomDesignerAction));
                    name = (DisplayNameAttribute)Attribute.GetCustomAttribute(n, typeof(DisplayNameAttribute));

                    if (action != null)
                    {
                        ButtonActions.Add(new ElementAction(EnumAction.Editor, "Add", name != null ? name.DisplayName : null, n, TypeParametre.None, section) { Instance = section.ConfigurationElement });
                    }
                }
                catch (Exception ex)
                {
                    System.Windows.Forms.MessageBox.Show(string.Format(CultureInfo.CurrentCulture,
                        nortenia.Editor.Configuration.Properties.Resources.TheElementSectionCanTBeShowedALibraryIsProbablyMissing, n.Name, ex.Message));
                }
            }

            // search in ResolveSection
            if (resolved != null)
            {
                foreach (var n in resolved.GetMethods())
                {
                    action = (CustomDesignerAction)Attribute.GetCustomAttribute(n, typeof(CustomDesignerAction));
                    if (action != null)
                    {
                        // A resolved action must name the method to run; the exception thrown here
                        // carries an empty message.
                        if (action.MethodInfo == null)
                        {
                            throw new Exception(string.Format(CultureInfo.CurrentCulture, String.Empty));
                        }

                        name = (DisplayNameAttribute)Attribute.GetCustomAttribute(n, typeof(DisplayNameAttribute));
                        ButtonActions.Add(new ElementAction(EnumAction.Properties, "Add", name != null ? name.DisplayName : null, action.MethodInfo, action.Parametre, section));
                    }
                }
            }
        }

        public static void FindButtonCollection(nortenia.Editor.Configuration.ElementSection s)
        {
            // collection
            ConfigurationCollectionAttribute l2 = (ConfigurationCollectionAttribute)Attribute.GetCustomAttribute(s.ConfigurationElement.GetType(), typeof(ConfigurationCollectionAttribute));
            // Complex collections get a generic Add box and a Remove action; other types fall back
            // to the names declared in their ConfigurationCollectionAttribute.
            if (s.IsComplexCollection)
            {
                // Add
                s.ButtonActions.Add(new ElementAction(EnumAction.Editor, "Add", "Add", delegate()
                    {
                        ActionsHelper.AddFromBoxCollection(s);
                    }, s));

                //  remove (methoimplyinterface basic property type)
                List<MethodInfo> par = AccessPrivateProperties.GetMethod(s.ConfigurationElement, "Remove");
                // Remove(ConfigurationElement) is preferred; only when it is absent is the first
                // Remove(string) overload used.
                MethodInfo methodinfo = AccessPrivateProperties.Where(par, new { Param1 = typeof(ConfigurationElement) }).FirstOrDefault();

                if (methodinfo != null)
                {
                    s.ButtonActions.Add(new ElementAction(EnumAction.RemoveFromCollection, "Remove", "Remove", methodinfo, TypeParametre.Object, s) { IsForChildren = true });
                }
                else
                {
                    // and name corresponding
                    foreach (var remove in AccessPrivateProperties.Where(par, new { Param1 = typeof(string) }))
                    {
                        s.ButtonActions.Add(new ElementAction(EnumAction.RemoveFromCollection, "Remove", "Remove", remove, TypeParametre.String, s) { IsForChildren = true });
                        // Only one string-based Remove is registered even if several overloads
                        // match.
                        break;
                    }
                }
            }
            else if(l2 != null)
            {
                ButtonLoopResolve(s, l2);
            }            
        }

        private static void ButtonLoopResolve(nortenia.Editor.Configuration.ElementSection s, ConfigurationCollectionAttribute l2)
        {
            ElementAction ia;
            foreach (var item in s.ConfigurationElement.GetType().GetMethods())
            {
                // Method names are matched to the attribute's Add, Clear and Remove names
                // case-insensitively, so overloads with the same name each reach the handlers.
                if (!string.IsNullOrEmpty(l2.AddItemName) && l2.AddItemName.ToLower() == item.Name.ToLower())
                {
                    // AddItemName method
                    ButtonAdd(s, l2, item);
                }

                if (!string.IsNullOrEmpty(l2.ClearItemsName) && l2.ClearItemsName.ToLower() == item.Name.ToLower())
                {
                    ia = new ElementAction(EnumAction.Method, item.Name, "Clear", item, TypeParametre.None, s) { Instance = s.ConfigurationElement };
                    s.ButtonActions.Add(ia);
                }

                if (!string.IsNullOrEmpty(l2.RemoveItemName) && l2.RemoveItemName.ToLower() == item.Name.ToLower())
                {
                    // RemoveItemName method
                    ButtonRemoveStandard(s, l2, item);
                }
            }
        }

        private static void ButtonRemoveStandard(ElementSection s, ConfigurationCollectionAttribute l2, MethodInfo item)
        {
            ParameterInfo[] param = item.GetParameters();
            if (param != null && param.Length == 1)
            {
                // A parameter of the collection's item type marks the action as taking the item
                // itself; any other single parameter, such as a key, is marked None.
                TypeParametre typeparametre = param != null && param.Length > 0 && param[0].ParameterType == l2.ItemType ? TypeParametre.Item : TypeParametre.None;
                ElementAction ia = new ElementAction(EnumAction.RemoveFromCollection, item.Name, "Remove", item, typeparametre, null) { IsForChildren = true };

                // add by default method was added in AddbuttonClass
                // Remove(string) method
                // Remove(TypeItem) method
                if (typeparametre == TypeParametre.Item && s.ButtonActions.ContainsKeyFrom(ia))
                {
                    // A None action of the same name is replaced, so a later overload taking the
                    // item type wins over a key-based one found earlier.
                    IElementAction previous = s.ButtonActions[ia.ActionName];
                    if (previous.Parameter == TypeParametre.None)
                    {
                        s.ButtonActions.Remove(previous);
                    }
                }

                // avoid twice time the Remove(xxxxxxElement item)
                if (!s.ButtonActions.ContainsKeyFrom(ia))
                {
                    s.ButtonActions.Add(ia);
                }
            }
        }

        private static void ButtonAdd(ElementSection s, ConfigurationCollectionAttribute l2, MethodInfo item)
        {
            ParameterInfo[] param = item.GetParameters();
            ElementAction ia = null;

            if (param == null || param.Length == 0)
            {
                // add 0 parameter
                ia = new ElementAction(EnumAction.Editor, item.Name, "Add item", item, TypeParametre.None, s) { Instance = s.ConfigurationElement };
            }

            if (param != null && param.Length == 1)
            {
                // add 1 parameter
                Type instance = s.ConfigurationElement.GetType();
                if (instance == typeof(System.Configuration.KeyValueConfigurationCollection))
                {
                    // KeyValueConfigurationCollection gets its Add button from the two-string
                    // key/value check below, so the one-parameter overload is skipped.
                    return; // implemented addbutton class
                }
                else if (instance == typeof(ConnectionStringSettingsCollection))
                {
                    s.ButtonActions.Add(new ElementAction(EnumAction.Editor, "Add", nortenia.Editor.Configuration.Properties.Resources.AddAItem,
                        delegate
                        {
                            ActionsHelper.AddItemToSectionConnectionString(s);
                        }, s));
                }
                else if (instance == typeof(ProviderSettingsCollection))
                {
                    s.ButtonActions.Add(new ElementAction(EnumAction.Editor, "Add", nortenia.Editor.Configuration.Properties.Resources.AddAItem,
                        delegate
                        {
                            ActionsHelper.AddItemToSectionProviderSettings(s);
                        }, s));
                }
                else
                {
                    s.ButtonActions.Add(new ElementAction(EnumAction.Editor, "Add", nortenia.Editor.Configuration.Properties.Resources.AddAItem,
                        delegate
                        {
                            ActionsHelper.AddItemToSectionProviderSettingsWithChoose(s, l2.ItemType, item);
                        }, s));
                }
            }

            // Only an overload with exactly (string key, string value), matched by parameter names
            // as well as types, counts as an application-settings style add.
            if (param != null && param.Length == 2 && param[0].Name == "key" && param[0].ParameterType == typeof(string) && param[1].Name == "value" && param[1].ParameterType == typeof(string))
            {
                // add app settings (a name and a value)
                // blockoption
                s.ButtonActions.Add(new ElementAction(EnumAction.Editor, "Add", nortenia.Editor.Configuration.Properties.Resources.AddAApplicationSettingsItem,
                    delegate
                    {
                        ActionsHelper.AddItemToSectionKeyValueCollection(s);
                    }, s));
            }

            if (ia != null)
            {
                s.ButtonActions.Add(ia);
            }
        }
    }
}

namespace nortenia.Editor.Configuration.Command
{
    using System;
    using System.Reflection;
    using System.Configuration;

    /// <summary>
    /// helpers for command
    /// </summary>
    public class CommandHelpers
    {
        /// <summary>
        /// Hases the added section.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="section">The section.</param>
        public static void HasAddedSection(int index, nortenia.Configuration.IElementSection section)
        {
            // While an undo or redo replays changes, recording is suppressed; otherwise replaying
            // would push new commands onto the history. Every helper below starts with the same
            // guard.
            if (CommandManager.InUndo)
            {
                return;
            }

            CommandAddSection cmd = new CommandAddSection(index, section);

            // Datas.ListeChange.Do receives the command once it is built; the history lives in
            // that shared list.
            Datas.ListeChange.Do(cmd);
        }

        /// <summary>
        /// Hases the removed section.
        /// </summary>
        /// <param name="index">The index.</param>
        /// <param name="section">The section.</param>
        public static void HasRemovedSection(int index, nortenia.Configuration.IElementSection section)
        {
            if (CommandManager.InUndo)
            {
                return;
            }

            CommandRemoveSection cmd = new CommandRemoveSection(index, section);

            Datas.ListeChange.Do(cmd);
        }

        /// <summary>
        /// Hases the updated.
        /// </summary>
        /// <param name="section">The current section.</param>
        /// <param name="instance">The instance to update.</param>
        /// <param name="property">The property.</param>
        /// <param name="oldValue">The old value.</param>
        /// <param name="newValue">The new value.</param>
        public static void HasUpdated(nortenia.Configuration.IElementSection section, object instance, PropertyInfo property, object oldValue, object newValue)
        {
            if (CommandManager.InUndo)
            {
                return;
            }

            Command cmd = new Command(section, TypeChange.Change, instance, property, oldValue, newValue);

            Datas.ListeChange.Do(cmd);
        }

        /// <summary>
        /// Adds the specified command and do.
        /// </summary>
        /// <param name="section">The current section.</param>
        /// <param name="instance">The instance to update.</param>
        /// <param name="Redo">The redo.</param>
        /// <param name="Undo">The undo.</param>
        public static void HasUpdated(nortenia.Configuration.IElementSection section, object instance, System.Action Redo, System.Action Undo)
        {
            if (CommandManager.InUndo)
            {
                return;
            }

            var command = new CommandAction(section, TypeChange.Change, instance, Redo, Undo);

            Datas.ListeChange.Do(command);
        }

        /// <summary>
        /// Hases the added item to list.
        /// </summary>
        /// <param name="elementSection">The element section.</param>
        /// <param name="configurationElement">The configuration element.</param>
        /// <param name="MethodRedo">The method redo.</param>
        /// <param name="MethodUndo">The method undo.</param>
        /// <param name="item">The item.</param>
        /// <param name="change">The change.</param>
        internal static void HasAddedItemToList(nortenia.Configuration.IElementSection elementSection, ConfigurationElement configurationElement, MethodInfo MethodRedo, MethodInfo MethodUndo, object item, TypeChange change)
        {
            if (CommandManager.InUndo)
            {
                return;
            }

            // This overload passes the same item for both redo and undo, for add and remove
            // methods that take the item itself.
            ICommand cmd = new CommandAddItem(elementSection, configurationElement, MethodRedo, item, MethodUndo, item, change);

            Datas.ListeChange.Do(cmd);
        }

        /// <summary>
        /// Hases the added item to list.
        /// </summary>
        /// <param name="elementSection">The element section.</param>
        /// <param name="configurationElement">The configuration element.</param>
        /// <param name="MethodRedo">The method redo.</param>
        /// <param name="itemRedo">The item redo.</param>
        /// <param name="MethodUndo">The method undo.</param>
        /// <param name="itemUndo">The item undo.</param>
        /// <param name="change">The change.</param>
        internal static void HasAddedItemToList(nortenia.Configuration.IElementSection elementSection, ConfigurationElement configurationElement, MethodInfo MethodRedo, object itemRedo, MethodInfo MethodUndo, object itemUndo, TypeChange change)
        {
            if (CommandManager.InUndo)
            {
                return;
            }

            ICommand cmd = new CommandAddItem(elementSection, configurationElement, MethodRedo, itemRedo, MethodUndo, itemUndo, change);

            Datas.ListeChange.Do(cmd);
        }

        /// <summary>
        /// Hases the added item to list.
        /// </summary>
        /// <param name="elementSection">The element section.</param>
        /// <param name="configurationElement">The configuration element.</param>
        /// <param name="MethodRedo">The method redo.</param>
        /// <param name="itemRedo">The item redo.</param>
        /// <param name="actionUndo">The action undo.</param>
        /// <param name="itemUndo">The item undo.</param>
        /// <param name="change">The change.</param>
        internal static void HasAddedItemToList(nortenia.Configuration.IElementSection elementSection, ConfigurationElement configurationElement, MethodInfo MethodRedo, ConfigurationElement itemRedo, Action actionUndo, ConfigurationElement itemUndo, TypeChange change)
        {
            if (CommandManager.InUndo)
            {
                return;
            }

            // Used when undo cannot be expressed as a single method call on the collection, so an
            // action delegate is recorded instead.
            ICommand cmd = new CommandAddItemWithAction(elementSection, configurationElement, MethodRedo, itemRedo, actionUndo, itemUndo, change);

            Datas.ListeChange.Do(cmd);
        }
    }
}

/*
 * An undoable command that adds or removes one item of a configuration element and keeps the
 * editor's tree in step. Redo replays the change through a reflected method. Undo reverses it with
 * a collection call or a second reflected method, chosen by the runtime type of the undo item.
 */
using nortenia.Configuration;
using System.Configuration;
using System.Reflection;

namespace nortenia.Editor.Configuration.Command
{
    public class CommandAddItem : ICommand
    {
        IElementSection elementSection;
        System.Configuration.ConfigurationElement configurationElement;
        /// <summary>
        /// Whether this command was an add or a remove. Undo and Redo both branch on it to move the
        /// tree node and the configuration item in opposite directions.
        /// </summary>
        TypeChange Change;
        MethodInfo MethodRedo;
        object itemRedo;
        MethodInfo MethodUndo;
        object itemUndo;
        public CommandAddItem( IElementSection elementSection, System.Configuration.ConfigurationElement configurationElement, MethodInfo MethodRedo, object itemRedo, MethodInfo MethodUndo, object itemUndo, TypeChange change)
        {
            this.Change = change;
            this.elementSection = elementSection;
            this.configurationElement = configurationElement;
            this.MethodRedo = MethodRedo;
            this.itemRedo = itemRedo;
            this.MethodUndo = MethodUndo;
            this.itemUndo = itemUndo;
        }
        /// <summary>
        /// Undo restores the tree node before the configuration item, and it needs the node's
        /// ParentItem to be an ElementSection.
        /// </summary>
        public void Undo()
        {
            if (Change == TypeChange.AddItem)
                (this.elementSection.ParentItem as ElementSection).Items.Remove(this.elementSection);
            else
                (this.elementSection.ParentItem as ElementSection).Items.Add(this.elementSection);

            // Connection strings and key/value pairs are reversed directly on their collections. A
            // key/value pair is removed by its Key, not by the element instance.
            if (itemUndo is ConnectionStringSettings)
            {
                if (Change == TypeChange.AddItem)
                    (this.configurationElement as ConnectionStringSettingsCollection).Remove(this.itemUndo as ConnectionStringSettings);
                else
                    (this.configurationElement as ConnectionStringSettingsCollection).Add(this.itemUndo as ConnectionStringSettings);
            }
            else if (itemUndo is KeyValueConfigurationElement)
            {
                if (Change == TypeChange.AddItem)
                    (this.configurationElement as KeyValueConfigurationCollection).Remove((this.itemUndo as KeyValueConfigurationElement).Key);
                else
                    (this.configurationElement as KeyValueConfigurationCollection).Add(this.itemUndo as KeyValueConfigurationElement);
            }
            else if (itemUndo is MethodInfo)
            {
                // The undo item is itself a method. Called on the configuration element with the
                // redo item, it must return a string, and that string is then handed to
                // MethodUndo.
                string delete = (string)(itemUndo as MethodInfo).Invoke(this.configurationElement, new object[] { this.itemRedo });
                this.MethodUndo.Invoke(this.configurationElement, new object[] { delete });
            }
            else
                this.MethodUndo.Invoke(this.configurationElement, new object[] { this.itemUndo });
        }

        public void Redo()
        {
            if (Change == TypeChange.AddItem)
                (this.elementSection.ParentItem as ElementSection).Items.Add(this.elementSection);
            else
                (this.elementSection.ParentItem as ElementSection).Items.Remove(this.elementSection);

            // The redo item is always the argument here, whatever kind of item Undo dealt with.
            this.MethodRedo.Invoke(this.configurationElement, new object[] { itemRedo });
        }
    }
}

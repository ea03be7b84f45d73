/*
 * Records a reversible add or remove of a collection item as one command. Redo adds or removes
 * elementSection in its parent's Items, then invokes MethodRedo on configurationElement with
 * itemRedo. Undo reverses the tree change, then calls the MethodUndo delegate.
 */
using nortenia.Configuration;
using System;
using System.Configuration;
using System.Reflection;

namespace nortenia.Editor.Configuration.Command
{
    /// <summary>
    /// Same as CommandAddItem, except the undo step is a delegate.
    /// </summary>
    public class CommandAddItemWithAction : ICommand
    {
        IElementSection elementSection;
        System.Configuration.ConfigurationElement configurationElement;
        /// <summary>
        /// With TypeChange.AddItem, Redo adds the tree item and Undo removes it. Any other value
        /// swaps the two.
        /// </summary>
        TypeChange Change;
        MethodInfo MethodRedo;
        object itemRedo;
        /// <summary>
        /// Undo calls this delegate with no arguments, so it must capture whatever it needs to
        /// revert configurationElement.
        /// </summary>
        Action MethodUndo;
        object itemUndo;
        public CommandAddItemWithAction(IElementSection elementSection, System.Configuration.ConfigurationElement configurationElement, MethodInfo MethodRedo, object itemRedo, Action MethodUndo, object itemUndo, TypeChange change)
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
        /// Undo changes the tree back, then runs MethodUndo to revert the configuration element.
        /// </summary>
        public void Undo()
        {
            if (Change == TypeChange.AddItem)
                (this.elementSection.ParentItem as ElementSection).Items.Remove(this.elementSection);
            else
                (this.elementSection.ParentItem as ElementSection).Items.Add(this.elementSection);
            this.MethodUndo();
        }

        /// <summary>
        /// Redo changes the tree, then invokes MethodRedo with itemRedo.
        /// </summary>
        public void Redo()
        {
            if (Change == TypeChange.AddItem)
                (this.elementSection.ParentItem as ElementSection).Items.Add(this.elementSection);
            else
                (this.elementSection.ParentItem as ElementSection).Items.Remove(this.elementSection);

            // MethodRedo is invoked as an instance method of configurationElement with itemRedo as
            // its only argument.
            this.MethodRedo.Invoke(this.configurationElement, new object[] { itemRedo });
        }
    }
}

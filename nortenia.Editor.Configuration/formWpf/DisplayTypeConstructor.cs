using System;
using System.Linq;
using System.Windows.Controls;

namespace nortenia.Editor.Configuration.formWpf
{
    /// <summary>
    /// Tree node for one type to choose under a constraint. A generic type definition gets one
    /// child node per type argument, and build closes it over the types chosen in them.
    /// </summary>
    public class DisplayTypeConstructor : TreeViewItem
    {
        private Type _selectedType;

        public DisplayTypeConstructor(TypeContraint contraint, DisplayTypeConstructor parentType = null)
        {
            Contraint = contraint;
            Header = contraint.Name ?? contraint.Description;
            IsExpanded = true;
        }

        public TypeContraint Contraint { get; private set; }

        public Type SelectedType
        {
            get { return _selectedType; }
            set
            {
                _selectedType = value;
                Items.Clear();
                Header = value == null ? (Contraint.Name ?? Contraint.Description) : value.Name;
                if (value != null && value.IsGenericTypeDefinition)
                    foreach (var argument in value.GetGenericArguments())
                        Items.Add(new DisplayTypeConstructor(new TypeContraint(argument), this));
            }
        }

        /// <summary>
        /// Throws while a type, or one of its type arguments, is still to be chosen.
        /// </summary>
        public Type build()
        {
            if (_selectedType == null)
                throw new InvalidOperationException("No type is selected for " + Header + ".");
            if (!_selectedType.IsGenericTypeDefinition)
                return _selectedType;
            return _selectedType.MakeGenericType(Items.Cast<DisplayTypeConstructor>().Select(c => c.build()).ToArray());
        }
    }
}

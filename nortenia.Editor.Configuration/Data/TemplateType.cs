/*
 * Edits a configuration property that names a .NET type, stored either as a Type object or as a
 * type-name string. The constructor takes an optional type filter from the property's designer
 * attribute. RunEditor makes sure that filter type's folder is searched, loads the candidate
 * types, and opens a selection dialog. Each new value goes through
 * RequireConfigurationSectionAttribute.IsPresent. Every value change also refreshes LiteDisplay, a
 * short C#-style rendering of the type.
 */
using System;
using System.Reflection;
using System.ComponentModel;
using System.IO;
using System.Configuration.Provider;
using System.Configuration;

using nortenia.Configuration.Models;
using nortenia.Editor.Configuration.formWpf;
using nortenia.Types;

namespace nortenia.Editor.Configuration.Data
{
    public class TemplateType : ConfigProperty
    {
        public TemplateType() { }
        public TemplateType(PropertyInfo propertyinfo, ElementSection instance):base(propertyinfo, instance)
        {
            if (this.Editor!=null)
            {
                // The designer attribute's Filter becomes IsolateType, which later constrains what
                // the selection dialog offers.
                var attribute = (Editor as CustomDesignerTypeAttribute);
                IsolateType = attribute.Filter;
            }

            if (Value!=null) RequireConfigurationSectionAttribute.IsPresent(Value);
        }

        public Type IsolateType
        {
            get;
            set;
        }
        #region ConfigProperty Members
        public override void RunEditor()
        {
            // The folder holding IsolateType's module is added once, keyed by full path, so the
            // filter type's own assembly is among the searched libraries.
            if (IsolateType != null)
            {
                var file = new FileInfo(IsolateType.Module.FullyQualifiedName);
                var directory = file.Directory;
                if (!Datas.DirectoriesSearch.ContainsKey(directory.FullName))
                    Datas.AddDirectoryLibrary(directory);
            }

            Datas.LoadTypes(Datas.DirectoriesSearch);
            var dialog = new SelectAssembly(Datas.DirectoriesSearch, new nortenia.Editor.Configuration.formWpf.TypeContraint(IsolateType));
                    dialog.ShowDialog();
                    // An empty result leaves Value unchanged. Otherwise a Type-typed property
                    // stores the Type object, and any other stores the returned string.
                    if (!string.IsNullOrEmpty(dialog.Retour))
                    {
                        if (Type == typeof(Type))
                            Value = dialog.TypeRetour;
                        else                        
                            Value = dialog.Retour;
                    }
        }

        public override void Selector()
        {
        }

        /// <summary>
        /// Shadows the base Value so each assignment made through this class also runs the
        /// IsPresent check.
        /// </summary>
        public virtual object Value
        {
            get
            {
                return base.Value;
            }
            set
            {
                base.Value = value;
                RequireConfigurationSectionAttribute.IsPresent(value);
            }
        }

        protected override void ValueHasChanged()
        {
            base.ValueHasChanged();
            // LiteDisplay is derived from Value, so bindings to it are notified together with the
            // value.
            MyPropertyChanged("LiteDisplay");
        }

        public string LiteDisplay
        {
            get
            {
                var value = base.Value;
                if (value == null)
                    return string.Empty;

                if (value is Type)
                    return GetString((Type)value);
                else
                    return GetString(Type.GetType((string)value));
            }
        }

        private string GetString(Type type)
        {
            if (type == null)
                return string.Empty;

            var name = string.Empty;
            var generics = type.GetGenericArguments();
            if (generics.Length > 0)
            {
                // Drops the two-character arity suffix from the CLR name. For example, "List`1"
                // becomes "List", and Dictionary<string,int> renders as "Dictionary<String,
                // Int32>".
                name += type.Name.Substring(0, type.Name.Length - 2); name += "<";
                foreach (var item in generics)
                    name += GetString(item) + ", ";

                // Removes the trailing ", " left by the loop above.
                name = name.Substring(0, name.Length - 2);
                name += ">";
                // Only generic parameters of an open type can carry constraints, so closed types
                // add nothing here.
                foreach (var item in generics)
                    name += GetWhere(item);
            }
            else
                if (type.IsGenericParameter)
                name += type.Name;
            else
                name += type.Name;

            return name;
        }

        private string GetWhere(Type parameter)
        {
            var constraints = string.Empty;

            if (parameter.IsGenericParameter)
                foreach (var type in parameter.GetGenericParameterConstraints())
                    constraints = constraints + ", " + type.FullName;
                
            if (!string.IsNullOrEmpty(constraints))
                constraints = " where " + parameter.Name + " : " + constraints.Substring(2);
            return constraints;
        }
        #endregion
    }
}

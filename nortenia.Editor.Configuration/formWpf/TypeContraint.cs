/*
 * Describes the constraint that a type slot puts on candidate types and tests candidates against
 * it. A plain type is checked by creatability and assignability, while a generic parameter is
 * checked by its base type, its interfaces and its default-constructor flag. A null type accepts
 * any candidate.
 */
using System;
using System.Linq;
using System.Reflection;
using nortenia.Helpers;

namespace nortenia.Editor.Configuration.formWpf
{
    public class TypeContraint
    {
        /// <summary>
        /// For a parameter T constrained to Base and IDisposable, the text grows from "T" to "T
        /// must be of type Base", then ", IDisposable, " is added and the last two characters are
        /// cut, giving "T must be of type Base, IDisposable"; with no constraints it ends as "T can
        /// be everything".
        /// </summary>
        public TypeContraint(Type type)
        {
            _type = type;
            if (type == null)
                return;
            BaseType = type.BaseType;
            if( _type.IsGenericParameter)
                ParameterAttribute = type.GenericParameterAttributes;
            Name = type.Name;
            Interfaces = type.GetInterfaces();

            // A plain type is checked by assignability alone, so it is named alone.
            if (!_type.IsGenericParameter)
            {
                // This text starts with a space and leaves out the slot's name.
                _Description = " must be of type " + type.Name;
                return;
            }
            _Description = type.Name;

            if (type.BaseType != null && type.BaseType != typeof(Object))
            {
                _Description = _Description + " must be of type " + type.BaseType.Name;         
            }
            if (Interfaces.Length > 0)
            {
                if (string.IsNullOrEmpty(_Description) ||_Description==type.Name)
                    _Description += " must be "; else
                    _Description += ", ";
                foreach(var i in Interfaces)
                    _Description = _Description + i.Name + ", ";
                _Description = _Description.Substring(0,_Description.Length-2);
            }
            if (_Description == type.Name)
                _Description += " can be everything";
        }

        private string _Description;
        internal Type _type;
        /// <summary>
        /// A plain type needs a type that can be created and is assignable; a generic parameter
        /// needs the base type, every interface, and a matching new() constraint.
        /// </summary>
        public bool IsValid(Type type)
        {
            // With no type, every candidate passes and the other properties keep their defaults.
            if (_type == null)
                return true;
            if (!_type.IsGenericParameter)
                return !type.IsAbstract && TypeHelper.IsOfType(type, _type);

            if (!TypeHelper.IsOfType(type, this.BaseType))
                return false;
            var list = type.GetInterfaces();
            foreach (var i in this.Interfaces)
            {
                if (!list.Contains(i))
                    return false;
            }
            // The new() check applies only when the stored flags equal
            // DefaultConstructorConstraint exactly and the candidate is itself a generic
            // parameter; the candidate's flags must then be exactly equal too.
            if (type.IsGenericParameter && this.ParameterAttribute== GenericParameterAttributes.DefaultConstructorConstraint)
                if (type.GenericParameterAttributes != GenericParameterAttributes.DefaultConstructorConstraint)
                    return false;
            return true;
        }

        public Type BaseType { get; private set; }
        public Type[] Interfaces { get; private set; }
        public GenericParameterAttributes ParameterAttribute { get; private set; }
        public string Name { get; private set; }
        public string Description { get { return _Description; } }
    }
}

using System;
using System.Reflection;

namespace nortenia
{
    /// <summary>
    /// Permet de définir un facad class
    /// muni d'en indexeur, permettant d'accéder
    /// aux propriétés d'un objet (classe)
    /// comme s'il en était une des fonctionnalitées
    /// </summary>
    public class Facad
    {
        /// <summary>
        /// return the object
        /// </summary>
        protected object obj;
        protected PropertyInfo Prop1;
        protected PropertyInfo Prop2;
        protected PropertyInfo Prop3;

        /// <summary>
        /// Constructor the class
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="propName1"></param>
        public Facad(object obj, string propName1)
        {
            // obj must not be null; GetType() on it throws NullReferenceException before the
            // property check.
            this.obj = obj;
            Prop1 = obj.GetType().GetProperty(propName1);
            // Property lookup is case-sensitive and public only, so the name must match exactly.
            if (Prop1 == null) throw new Exception(String.Format(Strings.TheProperty0NotFoundInTheObject1, propName1, obj.ToString()));
        }

        /// <summary>
        /// Constructor the class
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="propName1"></param>
        /// <param name="propName2"></param>
        public Facad(object obj, string propName1, string propName2) : this(obj, propName1)
        {
            Prop2 = obj.GetType().GetProperty(propName2);
            if (Prop2 == null) throw new Exception(String.Format(Strings.TheProperty0NotFoundInTheObject1, propName2, obj.ToString()));
        }

        /// <summary>
        /// Constructor the class
        /// </summary>
        /// <param name="obj"></param>
        /// <param name="propName1"></param>
        /// <param name="propName2"></param>
        /// <param name="propName3"></param>
        public Facad(object obj, string propName1, string propName2, string propName3)
            : this(obj, propName1, propName2)
        {
            Prop3 = obj.GetType().GetProperty(propName3);
            if (Prop3 == null) throw new Exception(String.Format(Strings.TheProperty0NotFoundInTheObject1, propName3, obj.ToString()));
        }

        /// <summary>
        /// the first property object
        /// </summary>
        public object Property1
        {
            // Each access goes through reflection on the live object, so reads and writes reach
            // obj directly.
            get { return Prop1.GetValue(obj, null); }
            set { Prop1.SetValue(obj, value, null); }
        }

        /// <summary>
        /// the second property object
        /// </summary>
        public object Property2
        {
            get { return Prop2.GetValue(obj, null); }
            set { Prop2.SetValue(obj, value, null); }
        }

        /// <summary>
        /// the third property object
        /// </summary>
        public object Property3
        {
            get { return Prop3.GetValue(obj, null); }
            set { Prop3.SetValue(obj, value, null); }
        }
    }

    public class Facad<T> : Facad
    {
        public Facad(T obj, string propName1) : base(obj, propName1) { }
        /// <summary>
        /// Implicit conversion from T always wraps the "Name" property, so T must have a public
        /// Name property or the conversion throws.
        /// </summary>
        public static implicit operator Facad<T>(T o) { return new Facad<T>(o, "Name"); }
        /// <summary>
        /// Converting back returns the same wrapped instance, not a copy.
        /// </summary>
        public static implicit operator T(Facad<T> f) { return (T)f.obj; }
    }

}

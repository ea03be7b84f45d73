using System; 
using System.Linq; 
using System.Reflection;

namespace nortenia.Factories
{
    /// <summary>
    /// Finds the single type in the given type's assembly and namespace prefix that derives from T,
    /// or implements T when T is an interface.
    /// </summary>
    class ResolveNamespaces
    {
        internal Type _type { get; set; }

        internal ResolveNamespaces(Type type)
        {
            this._type = type;
        }

        public Assembly assembly
        {
            get { return _type.Assembly; }
        }

        public string Namespace
        {
            get { return _type.Namespace; }
        }
        
        internal Type Resolve<T>()
        {
            //seulement deux types sont attendus
            var candidates = assembly.GetTypes()
                .Where(type => type.FullName.StartsWith(Namespace) && (typeof(T).IsInterface ? type.GetInterfaces().Contains(typeof(T)) : type.IsSubclassOf(typeof(T)))).Take(2).ToList();
            if (candidates.Count == 1) return candidates.First();
            else
                if (candidates.Count > 1) throw new Exception("Most than one choose is possible in " + Namespace);
            else return null;
        }
    }
}

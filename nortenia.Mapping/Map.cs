/*
 * Binds typed C# objects to an XElement tree. Each Map owns one element and stores simple values
 * as child elements, converted through invariant-culture type converters. Nested maps are cached
 * and kept as child elements, either created or adopted. The element name comes from a
 * MapAttribute on the class, and each element a map builds for itself gets a map:type attribute
 * numbered per class. Parse builds a map over existing XML through SetElement, which uses the
 * map:propertyName attributes written by GetMap to rebind nested maps through their property
 * getters. CollectionMap keeps keyed items both in a Hashtable and as child elements, and
 * SectionMap hands its element to subclass load and save hooks.
 */
using System;
using System.Collections;
using System.Collections.Generic;
using System.Xml.Linq;
using System.Reflection;
using System.Diagnostics;
using System.ComponentModel;
using System.Globalization;
using System.Runtime.CompilerServices;
using nortenia.Cast;
using System.Xml;
using System.Xml.XPath;

namespace nortenia.Mapping
{
    public abstract class Map
    {
        /// <summary>
        /// The XML node behind this map. SetName and SetElement replace it, so any reference taken
        /// before those calls points at a detached node.
        /// </summary>
        internal XElement _element;

        /// <summary>
        /// Sentinel meaning the namespace has not been resolved yet. MyNamespace compares against
        /// it.
        /// </summary>
        private const string defaultInit = "[[NotInit]]";

        private const string KeyConst = "key";

        public const string NamespaceMap = "map";

        static Hashtable _Casts = new Hashtable();
        /// <summary>
        /// Process-wide registry from class to its map:type code. Codes are handed out in order of
        /// first use, so the same class can get a different code in another run.
        /// </summary>
        static Hashtable _types = new Hashtable();
        static CastStringDateTime _dateconverter = new CastStringDateTime();

        private XName _name;
        public XName Name
        {
            get { return _name; }
            private set { _name = value; }
        }

        public Map()
        {
            // Throws if the concrete class has no MapAttribute, because GetName does.
            Name = GetName();
            _MyNamespace = Name.NamespaceName;
            _element = new XElement(Name,
                new XAttribute(XName.Get("type", NamespaceMap), MyType(this.GetType())));          
        }

        private static string MyType(Type type)
        {
            // The code is "t" plus the count after adding, so the first class seen gets "t1", the
            // second "t2", and a class seen again keeps its code.
            if (!_types.ContainsKey(type))
                _types.Add(type, "t" + (_types.Count + 1));
            return (string)_types[type];
        }

        /// <summary>
        /// Child maps cached by the string form of their XName, for example "{ns}local", so
        /// repeated GetMap calls return the same instance.
        /// </summary>
        private Hashtable _Maps = new Hashtable();
        private string _MyNamespace = defaultInit;

        /// <summary>
        /// Rebuilds the element from scratch, so anything already added to the old element is
        /// dropped. GetMap and Create call this right after construction, before the map holds
        /// data.
        /// </summary>
        protected internal void SetName(XName name)
        {
            Name = name;
            _MyNamespace = name.NamespaceName;
            _element = new XElement(Name,
            new XAttribute(XName.Get("type", NamespaceMap), MyType(this.GetType())));
        }

        /// <summary>
        /// Inlining is disabled because the private GetMap counts stack frames to find the caller;
        /// an inlined overload would shift that count.
        /// </summary>
        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetMap<T>(string elementName) where T: Map, new()
        {
            XName name = GetName(elementName);
            return GetMap<T>(name);
        }

        [MethodImpl(MethodImplOptions.NoInlining)]
        public T GetMap<T>(string elementName, string nameSpace) where T: Map, new()
        {
            XName name = GetName(elementName, nameSpace);
            return GetMap<T>(name);
        }

        private T GetMap<T>(XName name) where T: Map, new()
        {
            // A duplicate name returns the cached map even if T differs, and the cast at the
            // return then throws.
            string cadName = name.ToString();
            if (!_Maps.ContainsKey(cadName))
            {
                T value = new T();
                value.SetName(name);
                #region NombrePropiedad
                // Skips two frames so frame 0 is the method that called the public GetMap
                // overload, normally a property getter; the public overloads are never inlined.
                StackTrace stackTrace = new StackTrace(2);
                MethodBase method = stackTrace.GetFrame(0).GetMethod();
                string methodName = method.Name;
                // Drops the four-character "get_" prefix of a property getter, so "get_Settings"
                // becomes "Settings". SetElement later looks this name up with GetProperty, so it
                // must match the property exactly: called from anything but a getter of this map,
                // no name is recorded, and after a parse the next GetMap adopts the element.
                if (methodName.StartsWith("get_") && method.DeclaringType.IsAssignableFrom(GetType()))
                    value._element.Add(new XAttribute(XName.Get("propertyName", NamespaceMap), methodName.Substring(4)));
                #endregion

                // An existing child element is adopted rather than duplicated, so data already in
                // the tree, a collection's items included, stays bound to the new map.
                XElement element = _element.Element(value.Name);
                if (element == null)
                    _element.Add(value._element);
                else
                {
                    value.SetElement(element);
                }
                _Maps.Add(cadName, value);
            }
            return (T)_Maps[cadName];
        }
        /// <summary>
        /// Reading has a side effect: a missing child is created empty before conversion, so the
        /// value read is the conversion of "".
        /// </summary>
        public T Get<T>(string elementName, string nameSpace)
        {
            XName name = GetName(elementName, nameSpace);
            XElement element = Get(name);

            return CastInT<T>(element.Value);
        }

        public T Get<T>(string elementName)
        {
            XName name = GetName(elementName);
            XElement element = Get(name);

            return CastInT<T>(element.Value);
        }

        /// <summary>
        /// The converter type U is instantiated per call and given a null context.
        /// </summary>
        public T Get<T, U>(string elementName) where U: CastConverter<T, string>, new()
        {
            string value = Get(GetName(elementName)).Value;       
            return new U().To(null, value);
        }

        public T Get<T, U>(string elementName, string nameSpace) where U : CastConverter<T, string>, new()
        {
            string value = Get(GetName(elementName, nameSpace)).Value;
            return new U().To(null, value);
        }

        /// <summary>
        /// Finds the first child with this exact name; if none exists, it appends an empty one and
        /// returns it. Get and Set both rely on this.
        /// </summary>
        private XElement Get(XName name)
        {
            XElement element = _element.Element(name);
            if (element != null)
                return element;
            
            element = new XElement(name, "");
            _element.Add(element);
            return element;
        }

        /// <summary>
        /// Assigning Value replaces all content of the child, including any nested elements, with
        /// the text.
        /// </summary>
        public void Set<T>(T value, string elementName)
        {
            string cad = CastInString(value);
            Get(GetName(elementName)).Value = cad;
        }
        public void Set<T>(T value, string elementName, string nameSpace)
        {
            string cad = CastInString(value);
            Get(GetName(elementName, nameSpace)).Value = cad;
        }

        public void Set<T, U>(T value, string elementName) where U: CastConverter<T, string>, new()
        {
            string cad = new U().From(null, value);
            Get(GetName(elementName)).Value = cad;

        }
        public void Set<T, U>(T value, string elementName, string nameSpace) where U : CastConverter<T, string>, new()
        {
            string cad = new U().From(null, value);
            Get(GetName(elementName, nameSpace)).Value = cad;
        }

        /// <summary>
        /// Name lookup for plain element names uses this map's namespace. The constructor sets the
        /// field, and this falls back to the MapAttribute only while the sentinel is still present.
        /// </summary>
        private string MyNamespace
        {
            get
            {
                if (_MyNamespace == defaultInit)
                    _MyNamespace = GetName().NamespaceName;
                return _MyNamespace;
            }
        }

        internal XName GetName()
        {
            // With inherit set to true, attributes of base classes count too; the first one
            // returned is used, and an empty array leads to the exception.
            MapAttribute[] attributes = (MapAttribute[])this.GetType().GetCustomAttributes(typeof(MapAttribute), true);
            if (attributes != null)
            {
                foreach (MapAttribute att in attributes)
                {
                    return att.Name;
                }
            }
            throw new Exception(this.GetType().Name + " must be contains an attribute " +
                typeof(MapAttribute).Name);
        }

        internal XName GetName(string elementName)
        {
            if (!string.IsNullOrEmpty(MyNamespace))
                return XName.Get(elementName, MyNamespace);
            return XName.Get(elementName);
        }

        internal XName GetName(string elementName, string NamespaceName)
        {
            return XName.Get(elementName, NamespaceName);
        }
        /// <summary>
        /// Namespace choice for a MapAttribute: an explicit namespace wins, then this map's
        /// namespace, then none.
        /// </summary>
        internal XName GetName(MapAttribute item)
        {
            if(item.ContainsNamespace)
             return item.Name;

            if(!string.IsNullOrEmpty(Name.NamespaceName))
             return XName.Get(item.LocalName, Name.NamespaceName);

            return XName.Get(item.LocalName);
        }

        /// <summary>
        /// For enums and primitives, an empty string is replaced by default(T) as text, so an empty
        /// int element reads as "0" and converts to 0, and an empty bool reads as "False".
        /// </summary>
        private T CastInT<T>(string value)
        {
            if (typeof(T).IsEnum || typeof(T).IsPrimitive)
            {
                TypeConverter converter =
                    TypeDescriptor.GetConverter(typeof(T));
                CultureInfo cultureInfo = CultureInfo.InvariantCulture;
                string val = value;
                if (string.IsNullOrEmpty(value))
                {
                    val = default(T).ToString();
                }

                return (T)converter.ConvertFrom(null, cultureInfo, val);
            }
            else
            {
                // DateTime values are read through the shared date converter instead of
                // TypeDescriptor, and writes go the same way in CastInString, so both directions
                // use one format.
                if (typeof(T) == typeof(DateTime))
                    return (T)(object)_dateconverter.From(value);

                return (T)TypeDescriptor.GetConverter(typeof(T)).ConvertFromString(null, CultureInfo.InvariantCulture, value);
            }
        }

        /// <summary>
        /// Primitives are written with the invariant culture, so 1.5 becomes "1.5" in any locale,
        /// matching how CastInT reads them back.
        /// </summary>
        private string CastInString<T>(T value)
        {
            // A null string is stored as an empty value.
            if (typeof(T) == typeof(string))
                return value == null ? "" : value.ToString();

            if (typeof(T) == typeof(DateTime))
                return _dateconverter.To(value);

            if (typeof(T).IsEnum || typeof(T).IsPrimitive)
            {
                return TypeDescriptor.GetConverter(value).ConvertToString(null, CultureInfo.InvariantCulture, value);
            }
            else
            {
                return (string)TypeDescriptor.GetConverter(typeof(T)).ConvertTo(null, CultureInfo.InvariantCulture, value, typeof(string));
            }
        }

        /// <summary>
        /// The element built by the constructor is discarded. The map takes the given element's
        /// name, which may differ from its MapAttribute.
        /// </summary>
        public static T Parse<T>(XElement element) where T : Map, new()
        {
            T value = new T();
            value.SetElement(element);
            return value;
        }

        public static T Parse<T>(string strdata) where T : Map, new()
        {
            XElement element = XElement.Parse(strdata);
            return Map.Parse<T>(element);
        }

        /// <summary>
        /// Stored as a map:key child element. Reading creates it empty if absent, so a map without
        /// a key yields "".
        /// </summary>
        public string Key 
        {
            get
            {
                return this.Get<string>(KeyConst, NamespaceMap);
            }
            set
            {
                this.Set<string>(value, KeyConst, NamespaceMap);
            }
        }

        /// <summary>
        /// Set to true only by the CollectionMap constructor.
        /// </summary>
        protected bool _IsEnumerable = false;

        public bool IsEnumerable
        { 
            get { return _IsEnumerable; }
        }

        /// <summary>
        /// Only children that carry map:propertyName are bound here. GetProperty looks that name up
        /// on the runtime type, so it must be a public property returning a Map.
        /// </summary>
        protected internal virtual void SetElement(XElement value) 
        {
                _element = value;
                Name = _element.Name;
                _MyNamespace = Name.NamespaceName;

                foreach (XElement element in value.Elements())
                {
                    string name = (string)element.Attribute(XName.Get("propertyName", NamespaceMap));
                    if (string.IsNullOrEmpty(name))
                        continue;
                
                    PropertyInfo info = this.GetType().GetProperty(name);
                    // Reading the property runs GetMap, which binds a new child to the parsed
                    // element; a child cached against the old element is rebound here.
                    Map map = (Map)info.GetValue(this, null);
                    // Skips rebinding when GetMap already adopted this same element, which avoids
                    // a second recursive pass over its children.
                    if (map._element != element)
                        map.SetElement(element);
                }
        }

        private static object ConvertName(string name)
        {
            string[] cad = name.Split(new char[] { ',' });
            return cad[0] + ", " + cad[1];
        }

        public string Serialize()
        {
            return _element.ToString();
        }

        /// <summary>
        /// Returns the live element, not a copy, so edits to it change the map.
        /// </summary>
        public XElement XmlElement()
        {
            return _element;
        }


    }

    /// <summary>
    /// Represents an collection of Maps
    /// </summary>
    /// <typeparam name="T">The default node</typeparam>
    [MapAttribute("collection", Map.NamespaceMap)]
    public abstract class CollectionMap<T> : Map, IEnumerable where T : Map, new()
    {
        const string DefaultConst = "defaultItem";

        public CollectionMap() { _IsEnumerable = true; }

        /// <summary>
        /// Items by key. Each value's element is also a child of this map's element, and the
        /// methods below keep both in step.
        /// </summary>
        Hashtable _list = new Hashtable();

        public string DefaultKey
        {
            get
            {
                return this.Get<string>(DefaultConst, NamespaceMap);
            }
            set
            {
                this.Set<string>(value, DefaultConst, NamespaceMap);
            }
        }

        /// <summary>
        /// Returns null when DefaultKey names a key that is no longer in the list.
        /// </summary>
        public T DefaultValue
        {
            get
            {
                string key = DefaultKey;

                if (string.IsNullOrEmpty(key))
                    throw new Exception("DefaultKey is empty");

                return (T)_list[key];
            }
        }
        public T Create(string key)
        {
            // The default is read before the new item is added so an item becomes the default only
            // when none is set.
            string defaultKey = DefaultKey;
            T value = new T();
            // Items get the collection's namespace with the item class's local name, so a parsed
            // collection sees them as its own children.
            XName name = XName.Get(value.Name.LocalName, this.Name.NamespaceName);
            value.SetName(name);//IS NECESSARY !
            // Hashtable.Add throws on a duplicate key, and it runs before any XML is added, so a
            // failed Create leaves the tree unchanged.
            _list.Add(key, value);
            _element.Add(value._element);
            value.Key = key;
            // Example: Create("a") on an empty collection makes "a" the default, and a later
            // Create("b") leaves it at "a".
            if (string.IsNullOrEmpty(defaultKey))
                DefaultKey = key;
            return value;
        }

        /// <summary>
        /// Used only while parsing. The key comes from the item's map:key child, and an item with
        /// no key child gets "" as its key.
        /// </summary>
        private void Add(XElement xvalue)
        {
            T value = new T();
            value.SetElement(xvalue);
            _list.Add(value.Key, value);
        }

        public bool ContainsKey(string key)
        {
            return _list.ContainsKey(key);
        }

        /// <summary>
        /// Removal takes the item out of the lookup table and its XML out of the tree.
        /// </summary>
        public bool Remove(string key)
        {
            if (_list.ContainsKey(key))
                this[key]._element.Remove();
            _list.Remove(key);
            if (key == DefaultKey)
                DefaultKey = "";
            // Returns true whenever the key is absent afterwards, including when it was never
            // there.
            return !_list.ContainsKey(key);
        }

        public bool TryGetValue(string key, out T value)
        {
            if (_list.ContainsKey(key))
            {
                value = (T)_list[key];
                return true;
            }

            value = default(T);
            return false;
        }

        /// <summary>
        /// The setter puts the item's XML in place of the old item's and writes the key into it.
        /// </summary>
        public T this[string key]
        {
            get
            {
                return (T)_list[key];
            }
            set
            {
                // Remove clears DefaultKey when replacing the default item, so it is saved first
                // and written back afterwards. Replacing the default item keeps it as the default.
                string defaultKey = DefaultKey;
                Remove(key);
                _list[key] = value;
                _element.Add(value._element);
                value.Key = key;
                DefaultKey = defaultKey;
            }
        }

        /// <summary>
        /// Hashtable order is unspecified, so items do not come back in document order or creation
        /// order.
        /// </summary>
        IEnumerator IEnumerable.GetEnumerator()
        {
            return _list.Values.GetEnumerator();
        }


        /// <summary>
        /// Clearing takes every item's XML out of the tree, as with Remove.
        /// </summary>
        public void Clear()
        {
            foreach (T value in _list.Values)
                value._element.Remove();
            _list.Clear();
            // Writing "" leaves an empty map:defaultItem element in place rather than deleting it,
            // which DefaultValue treats as no default.
            DefaultKey = "";
        }

        public int Count
        {
            get { return _list.Count; }
        }

        /// <summary>
        /// The base pass binds property-named children first; then every remaining child becomes an
        /// item. Before any item is added, the default marker is excluded by name.
        /// </summary>
        protected internal override void SetElement(XElement value)
        {
            base.SetElement(value);

            XName reference = XName.Get(DefaultConst, NamespaceMap);
            foreach (XElement element in _element.Elements())
            {
                // Any other child, including property-bound ones or a map:key of the collection
                // itself, is also turned into an item, so a duplicate key there makes
                // Hashtable.Add throw.
                if(reference != element.Name)
                  Add(element);
            }
        }

    }

        /// <summary>
        /// Names the XML element for a map class. Only the two-argument constructor marks the name
        /// as having an explicit namespace, which GetName(MapAttribute) uses.
        /// </summary>
        [AttributeUsage(AttributeTargets.Class | AttributeTargets.Property,
AllowMultiple = false, Inherited = true)]
        public class MapAttribute : Attribute
        {
            private XName _name;
            public XName Name
            {
                get { return _name; }
                private set { _name = value; }
            }
            private string _localName;
            public string LocalName
            {
                get { return _localName; }
                private set { _localName = value; }
            }
            private string _namespace;
            public string Namespace
            {
                get { return _namespace; }
                private set { _namespace = value; }
            }
            public MapAttribute(string localName)
            {
                LocalName = localName;
                Name = XName.Get(localName);
            }

            /// <summary>
            /// Chains to the one-argument constructor first, then overwrites Name with the
            /// namespaced form.
            /// </summary>
            public MapAttribute(string localName, string Namespace):this(localName)
            {
                this.Namespace = Namespace;
                Name = XName.Get(localName, Namespace);
                ContainsNamespace = true;
            }

            private bool _containsNamespace;
            public bool ContainsNamespace
            {
                get { return _containsNamespace; }
                set { _containsNamespace = value; }
            }
        }

    /// <summary>
    /// Subclasses implement LoadMethod and SaveMethod to move data between their fields and the
    /// element. Load and Save pass in the map's current element, so after Parse they act on the
    /// parsed XML.
    /// </summary>
    public abstract class SectionMap : Map
    {
        /// <summary>
        /// Its used to load all info in element and fill in map
        /// </summary>
        /// <param name="value"></param>
        public abstract void LoadMethod(XElement value);

        /// <summary>
        /// Its used to save all datainfo in element
        /// </summary>
        /// <param name="value"></param>
        public abstract void SaveMethod(XElement value);

        public void Load()
        {
            LoadMethod(_element);
        }

        public void Save()
        {
            SaveMethod(_element);
        }
    }
}

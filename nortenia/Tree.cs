using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.Linq;
using System.Xml.Serialization;
using System.Text;
using System.Runtime.Serialization;
using nortenia.Helpers.Trees;


namespace nortenia
{
    /// <summary>
    /// Simple node in tree model
    /// </summary>
    /// <typeparam name="T">T is the type of item to construct a tree (as OPML Outlines.)</typeparam>
    /// <typeparam name="U">This type is considered as Key in your tree ,ex. in SQL table we have a column referartion(val,TableKey,val) he is very often the same type that the parent's type. </typeparam>
    [Serializable]
    public class Node<T, U>
    {
        public Node() { }

        /// <summary>
        /// Constructor used by view
        /// </summary>
        /// <param name="item">Element reel</param>
        /// <param name="key">Key</param>
        /// <param name="parent">parent</param>
        /// <param name="libelle">description</param>
        public Node(T item, U key, U parent, string libelle)
        {
            Item = item;
            Key = key;
            Parent = parent;
            Libelle = libelle;
        }

        /// <summary>
        /// collection containing children Nodes
        /// </summary>
        public IEnumerable<Node<T, U>> List { get; set; }

        /// <summary>
        /// constructor that recreate tree of children.
        /// This becomes useful, for example, if parent is only contained in children like in many SQL databases
        /// </summary>
        public Node(IEnumerable<Node<T, U>> list, T item, U key, U parent, string libelle)
            : this(item, key, parent, libelle)
        {
            List = list;
        }

        /// <summary>
        /// Reference keys of the Node .
        /// </summary>
        public U Key { get; set; }

        /// <summary>
        /// Reference of the parent node
        /// </summary>
        public U Parent { get; set; }

        /// <summary>
        /// data to show as content
        /// </summary>
        public string Libelle { get; set; }

        /// <summary>
        /// content
        /// </summary>
        [XmlIgnore]
        [IgnoreDataMember]
        [SoapIgnore]
        public T Item { get; set; }

        /// <summary>
        /// level in the tree
        /// </summary>
        public Int32 Level
        {
            get
            {
                // Level is computed by walking up through List each time, so every node in List
                // must share the same flat collection; a node whose parent key is not found there
                // counts as level 0.
                if (Parent != null)
                    foreach (Node<T, U> item in List)
                        if (object.Equals(item.Key, Parent))
                            return item.Level + 1;

                return 0;
            }
        }
        /// <summary>
        /// return type of element such as "Node<T,U>"
        /// </summary>
        public override string ToString()
        {
            return base.ToString();
        }
        /// <summary>
        /// get the list of children nodes
        /// </summary>
        public IEnumerable<Node<T, U>> Children()
        {
            // Children are found by scanning the whole List for nodes whose Parent equals this
            // Key, so cost is linear per call.
            foreach (Node<T, U> item in List)
                if (object.Equals(item.Parent, Key))
                    yield return item;
        }

        /// <summary>
        /// simple mask to show node
        /// </summary>
        public string ToString(Func<ArgsNode<T,U>, string> mask, object parameters)
        {
            // Wraps an anonymous object into Parameters so the mask receives a uniform parameter
            // object.
            var newParameters = new Parameters(parameters);
            return ToString(mask, newParameters);
        }

        public string ToString(Func<ArgsNode<T, U>, string> mask, Parameters parameters)
        {
            var children = new StringBuilder();
            // Children are rendered first so the mask gets their finished text and can wrap it.
            foreach (var item in Children())
                children.Append(item.ToString(mask, parameters));

            // A node without an Item renders only its children, letting a root placeholder stay
            // invisible.
            if (this.Item != null)
            {
                return mask(new ArgsNode<T, U>
                {
                    Item = Item,
                    Node = this,
                    Children = children.ToString(),
                    Parameters = parameters,
                    Level = this.Level
                });
            }

            return children.ToString();
        }
    }

    /// <summary>
    /// a tree architecture
    /// </summary>
    public class Tree<T, U> : XElement
    {
        private Func<T, U> _keyitem;

        /// <summary>
        /// Element réel
        /// </summary>
        public T Item { get; internal set; }

        /// <summary>
        /// constructor used by the create function
        /// do not use, type <see cref="XElement"/> 
        /// </summary>
        /// <param name="name"></param>
        /// <param name="content"></param>
        internal Tree(XName name, object content)
            : base(name, content)
        {
        }

        /// <summary>
        /// Builds a root "items" element, then one "item" element per entry whose parent key equals
        /// valuestart, descending recursively.
        /// </summary>
        public static Tree<T, U> Create(IEnumerable<T> list, Func<T, U> keyitem, Func<T, U> keyparent, U valuestart)
        {
            Tree<T, U> root = new Tree<T, U>("items", new XAttribute("root", ""));
            #region Create
            T[] lst = list.ToArray();
            // Loop starts at -1 and pre-increments, so i runs from 0 to the last index.
            for (var i = -1; i++ < lst.Count() - 1; )
            {
                T item = lst[i];
                U parent = (U)keyparent.DynamicInvoke(item);
                if (object.Equals(parent, valuestart))
                {
                    U key = (U)keyitem.DynamicInvoke(item);
                    // A null key is written as the text "null" since an attribute value cannot be
                    // null.
                    string keyv=key==null?"null":key.ToString();
                    Tree<T, U> sub = new Tree<T, U>("item", new XAttribute("key", keyv)) { Item = item, _keyitem = keyitem };
                    root.Add(sub);
                    // Recursion has no cycle check; a parent chain that loops back never ends.
                    Create(lst, keyitem, keyparent, key, sub);
                }
            }
            #endregion
            return root;
        }

        /// <summary>
        /// Scans the full array at each level, so building costs roughly items times nodes.
        /// </summary>
        private static void Create(T[] lst, Func<T, U> keyitem, Func<T, U> keyparent, U valueParent, Tree<T, U> root)
        {
            for (var i = -1; i++ < lst.Count() - 1; )
            {
                T item = lst[i];
                
                U parent = (U)keyparent.DynamicInvoke(item);

                if (object.Equals(parent, valueParent))
                {
                    U key = (U)keyitem.DynamicInvoke(item);
                    string keyv = key == null ? "null" : key.ToString();
                    Tree<T, U> sub = new Tree<T, U>("item", new XAttribute("key", keyv)) { Item = item,_keyitem= keyitem };
                    root.Add(sub);
                    Create(lst, keyitem, keyparent, key, sub);
                }
            }
        }

        /// <summary>
        /// niveau
        /// </summary>
        public int Level
        {
            get
            {
                // The root has no ancestors; each step up adds one, so a child of a top item is
                // level 2 counting the root.
                var countAncest = this.Ancestors().Count();
                if (countAncest == 0)
                    return 0;
                else
                    return ((Tree<T, U>)this.Ancestors().FirstOrDefault()).Level + 1;
            }
        }

        public static implicit operator T(Tree<T, U> item)
        {
            return item.Item;
        }

        /// <summary>
        /// simple mask to show node
        /// </summary>
        public string ToString(Func<MyArgs<T, U>, string> mask)
        {
            var children = new StringBuilder();
            foreach (Tree<T, U> item in this.Elements())
                children.Append(item.ToString(mask));

            if (this.Item != null)
            {
                return mask(new MyArgs<T, U>
                {
                    Item = this.Item,
                    Children = children.ToString(),
                    Node = this,
                    Level = this.Level,
                    keyitemFunc = this._keyitem
                });
            }

            return children.ToString();
        }

        /// <summary>
        /// Cherche le premier noeud au niveau le plus haut a partir de la racine.
        /// Remarque
        /// ne jamais appeler sur un node en collaboration avec LINQ  ou ObservableCollection. une boucle sans fin en résultera
        /// </summary>
        /// <param name="key">par exemple EventID</param>
        public Tree<T, U> Find(U key)
        {
            foreach (Tree<T, U> item in this.Elements())
            {
                // Compares the key computed from the item itself rather than the stored attribute,
                // so a null key matches by Equals.
                if (object.Equals(item._keyitem((T)item), key))
                    return item;

                // Depth-first: the whole subtree of an element is searched before its next
                // sibling.
                Tree<T, U> node = Find(item, key);
                if (node != null) return node;
            }

            return null;
        }

        /// <summary>
        /// cherche le noeud correspondant  la cl  partir du noeud root unique lvl break
        /// </summary>
        private Tree<T, U> Find(Tree<T, U> root, U key)
        {
            foreach (Tree<T, U> item in root.Elements())
            {
                if (object.Equals(item._keyitem((T)item), key))
                    return item;

                Tree<T, U> node = Find(item, key);
                if (node != null) return node;
            }

            return null;
        }

        /// <summary>
        /// Iterates each node in Tree
        /// </summary>
        /// <param name="mask">Action of process you want to doo</param>
        public void Run(Action<MyArgs<T, U>> mask)
        {
            // Post-order: children are processed before their parent; itemless nodes are skipped.
            foreach (Tree<T, U> item in this.Elements())
                item.Run(mask);

            if (this.Item != null)
                mask(new MyArgs<T, U> { Item = this.Item, Node = this, Level = this.Level });
        }
    }

    public class MyArgs<T, U>
    {
        public Func<T, U> keyitemFunc;
        /// <summary>
        /// node
        /// </summary>
        public Tree<T, U> Node { get; set; }
        /// <summary>
        /// item
        /// </summary>
        public T Item { get; set; }
        /// <summary>
        /// Level
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// ordered children
        /// </summary>
        public string Children { get; set; }
        /// <summary>
        /// return true if Node has childrens
        /// </summary>
        public bool HasChildren
        {
            get
            {
                return !string.IsNullOrEmpty(Children);
            }
        }
    }

    /// <summary>
    /// parameters used in mask functionality <see cref="Node.ToString(Func{ArgsNode{T,U},string},object)"/>
    /// </summary>
    /// <typeparam name="T"></typeparam>
    /// <typeparam name="U"></typeparam>
    public class ArgsNode<T, U>
    {
        /// <summary>
        /// node used to build tree (do not use it, access to node in the mask function are automatiquely managed)
        /// </summary>
        public Node<T, U> Node { get; set; }
        /// <summary>
        /// item ,element to serialized (do not use it, access to item in the mask function are automatiquely)
        /// </summary>
        public T Item { get; set; }
        /// <summary>
        /// levelin tree ( do not use it, access to level element are automatiquely )
        /// </summary>
        public int Level { get; set; }
        /// <summary>
        /// veririfie if there is children 
        /// </summary>
        public bool HasChildren
        {
            get
            {
                return !string.IsNullOrEmpty(Children);
            }
        }
        /// <summary>
        /// list ordered of children (do not use it, access to children element are automatiquely ) 
        /// </summary>
        public string Children { get; set; }
        /// <summary>
        /// Generic object containing parameters that can be used into mask functionality 
        /// </summary>
        public Parameters Parameters;
    }
}

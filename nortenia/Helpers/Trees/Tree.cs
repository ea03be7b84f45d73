/*
 * Builds a parent/child hierarchy out of a flat list as an XML element tree. Each node is an
 * XElement named item with a key attribute, carries the list object it stands for, and sits under
 * an items root. Create links items by comparing their parent keys with item keys. Find, Run and
 * ToString then walk the built tree depth first. MyArgs is the per-node bundle handed to the
 * callbacks of Run and ToString(mask).
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.Contracts;
using System.Linq;
using System.Text;
using System.Xml.Linq;

namespace nortenia.Helpers.Trees
{
    public class Tree<T, U> : XElement
    {
        /// <summary>
        /// Key selector stored on each item node so that Find can compare keys. The root never gets
        /// one.
        /// </summary>
        Func<T, U> _keyitem;
        
        internal Tree(XName name, object content) : base(name, content) { }

        /// <summary>
        /// Créer un tree de la liste donnée, depuis la valeur donnée.
        /// </summary>
        /// <typeparam name="T">Type de l'objet de la liste</typeparam>
        /// <typeparam name="U">Type de la valeur de départ</typeparam>
        /// <param name="list">Liste d'objet à transformer en tree.</param>
        /// <param name="keyitem">Fonction retournant l'id du premier paramètre.</param>
        /// <param name="keyparent">Fonction retournant l'id parent (null si racine) du deuxième paramètre.</param>
        /// <param name="valuestart">Valeur à trouver dans le parent (null si racine).</param>
        /// <returns>Retourne le tree</returns>
        public static Tree<T, U> Create(IEnumerable<T> list, Func<T, U> keyitem, Func<T, U> keyparent, U valuestart)
        {
            // The root holds no item. Each pass over lst picks the items whose parent key equals
            // valuestart, compared with the static Equals so that null matches null. It then
            // recurses into each pick, so the whole list is scanned once for every node created.
            Tree<T, U> root = new Tree<T, U>("items", new XAttribute("root", ""));
            T[] lst = list.ToArray();
            int i = -1;
            while (i++ < lst.Count() - 1)
            {
                T item = lst[i];
                U valueparent = (U)keyparent.DynamicInvoke(item);
                if (Equals(valueparent, valuestart))
                {
                    U valueitem = (U)keyitem.DynamicInvoke(item);
                    // A null key is written as the text null in the key attribute.
                    string valuekeyitem = valueitem == null ? "null" : valueitem.ToString();
                    Tree<T, U> tree = new Tree<T, U>("item", new XAttribute("key", valuekeyitem)){Item = item, _keyitem = keyitem };
                    root.Add(tree);
                    Create(lst, keyitem, keyparent, valueitem, tree);
                }
            }
            return root;
        }
        
        /// <summary>
        /// Same scan as the public Create, but matches are attached under the given node. Each
        /// child's own key becomes the parent value for the next level.
        /// </summary>
        static void Create(T[] lst, Func<T, U> keyitem, Func<T, U> keyparent, U valueParent, Tree<T, U> root)
        {
            int i = -1;
            while (i++ < lst.Count() - 1)
            {
                T item = lst[i];
                U valueparent = (U)keyparent.DynamicInvoke(item);
                if (Equals(valueparent, valueParent))
                {
                    U valueitem = (U)keyitem.DynamicInvoke(item);
                    string valuekeyitem = valueitem == null ? "null" : valueitem.ToString();
                    Tree<T, U> tree = new Tree<T, U>("item", new XAttribute("key", valuekeyitem)) { Item = item, _keyitem = keyitem };
                    root.Add(tree);
                    Create(lst, keyitem, keyparent, valueitem, tree);
                }
            }
        }

        /// <summary>
        /// Builds the text bottom-up: the children's results are joined first and passed to mask as
        /// Children for this node. For root→A→B, mask runs for B with empty Children, then for A
        /// with B's text. The root, when its Item is null, returns A's text unchanged.
        /// </summary>
        public string ToString(Func<MyArgs<T, U>, string> mask)
        {
            StringBuilder children = new StringBuilder();
            foreach (Tree<T, U> item in this.Elements())
                children.Append(item.ToString(mask));
            if (Item != null)
                return mask(new MyArgs<T, U>() { Item = Item, Children = children.ToString(), Node=this, Level=Level, keyitemFunc=_keyitem });
            return children.ToString();
        }

        /// <summary>
        /// Depth-first, pre-order search below this node, which itself is not tested. It returns
        /// the first descendant whose stored selector, applied to the node through the implicit T
        /// conversion, yields key. It returns null if none matches.
        /// </summary>
        public Tree<T, U> Find(U key)
        {
            Tree<T, U> result;
            foreach (Tree<T, U> item in this.Elements())
            {
                if (Equals(item._keyitem((T)item), key))
                    return item;
                result = Find(item, key);
                if (result != null) return result;
            }
            return null;
        }

        private Tree<T, U> Find(Tree<T, U> root, U key)
        {
            Tree<T, U> result;
            foreach (Tree<T, U> item in root.Elements())
            {
                if (Equals(item._keyitem((T)item), key))
                    return item;
                result = Find(item, key);
                if (result != null) return result;
            }
            return null;
        }

        /// <summary>
        /// Visits children before their parent. Children is not filled here, so HasChildren reads
        /// false for every node.
        /// </summary>
        public void Run(Action<MyArgs<T, U>> mask)
        {
            foreach (Tree<T, U> item in this.Elements()) item.Run(mask);
            if (Item != null) mask(new MyArgs<T, U>() {Item=Item, Node=this, Level=Level});
        }

        private T _item;
        public T Item
        {
            get { return _item; }
            internal set { _item = value; }
        }

        /// <summary>
        /// Depth counted by parents: the root is 0 and top-level items are 1. Each read climbs
        /// recursively to the root.
        /// </summary>
        public int Level
        {
            get
            {
                if (this.Ancestors().Count() == 0) return 0;
                else return ((Tree<T, U>)this.Ancestors().FirstOrDefault()).Level + 1;
            }
        }

        /// <summary>
        /// Lets a node stand where a T is expected, which Find uses to pass the item to the key
        /// selector.
        /// </summary>
        public static implicit operator T(Tree<T, U> item)
        {
            return item.Item;
        }
    }



    public class MyArgs<T, U>
    {
        public Func<T,U> keyitemFunc;
        public Tree<T, U> Node { get; set; }

        public T Item { get; set; }

        public int Level { get; set; }

        public string Children { get; set; }

        /// <summary>
        /// True only when the children's mask output is non-empty. A node whose children all render
        /// as empty strings therefore reports none.
        /// </summary>
        public bool HasChildren
        {
            get
            {
                return !String.IsNullOrEmpty(Children);
            }
        }
    }

    /// <summary>
    /// Carries the same per-node fields as MyArgs plus a Parameters dictionary. HasChildren here
    /// also depends only on Children.
    /// </summary>
    public class ArgsNode<T, U>
    {
        public Node<T, U> Node { get; set; }

        public T Item { get; set; }

        public Parameters Parameters;

        public int Level { get; set; }

        public bool HasChildren
        {
            get
            {
                return !String.IsNullOrEmpty(Children);
            }
        }

        public string Children { get; set; }
    }
}

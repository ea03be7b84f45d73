/*
 * Parses a type name string, of the kind Type.AssemblyQualifiedName produces, into a tree of
 * TypeExpression nodes, and turns that tree back into names, display strings or runtime Types.
 * Analyse wraps the string in a LexicalAnalyzer, and Parse reads the first token and builds a
 * plain or generic node from it. Child nodes made with the public constructor share the root's
 * analyzer, so all of them read one token stream. Each node keeps its own TypeName, with any
 * assembly part and array brackets, and keeps its generic arguments in Liste. The name, namespace
 * and assembly properties cut TypeName apart with regular expressions. AssemblyQualifiedName
 * rebuilds the closed name by recursing over Liste, and Evaluate resolves the definition and
 * closes it with the evaluated arguments.
 */
using System;
using System.Collections.Generic;
using System.Collections;

using System.Text.RegularExpressions;
using System.Linq;
using System.Diagnostics;

namespace nortenia.Types
{
    /// <summary>
    /// Debugger windows show each node by its shortened name, without version, culture, key or
    /// mscorlib parts.
    /// </summary>
    [Serializable]
    [DebuggerDisplay("{AssemblyQualifiedNameUltraShort}", Name = "TypeExpression")]
    public class BuildTypeExpression : IEnumerable<TypeExpression>
    {
        /// <summary>
        /// Token source shared by a root node and every child node built from it.
        /// </summary>
        protected LexicalAnalyzer _lexicalAnalyzer;

        /// <summary>
        /// Generic arguments of this node, in order. The Add overloads fill it, and IsGeneric,
        /// CountGeneric, SubType, the indexer and enumeration read it.
        /// </summary>
        protected internal List<TypeExpression> Liste;

        /// <summary>
        /// Node passed to the public constructor; it stays null for the root that Analyse builds.
        /// </summary>
        protected BuildTypeExpression _rootExpression;

        /// <summary>
        /// Moves the analyzer to its first token, builds the matching node, and hands further
        /// parsing to that node's own Parse.
        /// </summary>
        protected internal virtual void Parse()
        {
            _lexicalAnalyzer.MoveNext();

            ExpressionValue = GetExpression();
            ExpressionValue.Parse();
        }

        [DebuggerStepThrough]
        private BuildTypeExpression()
        {
            // Every constructor chains here, so Liste is never null on any instance.
            Liste = new List<TypeExpression>();
        }

        /// <summary>
        /// Builds a child node that reads from rootExpression's analyzer, so parsing the child
        /// advances the shared token position. A null rootExpression throws NullReferenceException.
        /// </summary>
        [DebuggerStepThrough]
        public BuildTypeExpression(BuildTypeExpression rootExpression)
            : this(rootExpression._lexicalAnalyzer)
        {
            _rootExpression = rootExpression;
        }

        [DebuggerStepThrough]
        protected BuildTypeExpression(LexicalAnalyzer lexicalAnalyzer)
            : this()
        {
            _lexicalAnalyzer = lexicalAnalyzer;
        }

        /// <summary>
        /// Parses the whole string with a fresh analyzer and returns the root node, not the builder
        /// used to make it.
        /// </summary>
        [DebuggerStepThrough]
        public static TypeExpression Analyse(string requete)
        {
            BuildTypeExpression expression = new BuildTypeExpression(new LexicalAnalyzer(requete));
            expression.Parse();

            return expression.ExpressionValue;
        }

        [DebuggerStepThrough]
        public static TypeExpression Analyse(Type type)
        {
            return Analyse(type.AssemblyQualifiedName);
        }

        /// <summary>
        /// Chooses the node kind from the current token. A Generic count of zero gives a plain
        /// TypeExpression, and any other value gives a TypeGenericExpression. Both take the token's
        /// Value as TypeName and this builder as their root.
        /// </summary>
        [DebuggerStepThrough]
        protected TypeExpression GetExpression()
        {
            TypeExpression exp;
            if (_lexicalAnalyzer.Generic == 0)
            {
                exp = new TypeExpression(this);
                exp.Generic = _lexicalAnalyzer.Generic;
                exp.TypeName = _lexicalAnalyzer.Value;
            }
            else
            {
                TypeGenericExpression generic = new TypeGenericExpression(this);
                generic.Generic = _lexicalAnalyzer.Generic;
                generic.TypeName = _lexicalAnalyzer.Value;
                exp = generic;
            }

            return exp;
        }

        [DebuggerStepThrough]
        public void Add(TypeExpression item)
        {
            Liste.Add(item);
        }

        /// <summary>
        /// List.Insert throws ArgumentOutOfRangeException when position is negative or greater than
        /// Count.
        /// </summary>
        public void Add(int position, TypeExpression item)
        {
            Liste.Insert(position, item);
        }

        /// <summary>
        /// The string is parsed first, so the root of its own parsed tree is what gets added.
        /// </summary>
        [DebuggerStepThrough]
        public void Add(string item)
        {
            TypeExpression expression = Analyse(item);
            Liste.Add(expression);
        }

        [DebuggerStepThrough]
        public void Add(int position, string item)
        {
            TypeExpression expression = Analyse(item);
            Liste.Insert(position, expression);
        }

        [DebuggerStepThrough]
        public void Add(Type item)
        {
            TypeExpression expression = Analyse(item.AssemblyQualifiedName);
            Liste.Add(expression);
        }

        public void Add(int position, Type item)
        {
            TypeExpression expression = Analyse(item.AssemblyQualifiedName);
            Liste.Insert(position, expression);
        }

        /// <summary>
        /// Root node set by Parse and returned by Analyse.
        /// </summary>
        public TypeExpression ExpressionValue { get; set; }

        /// <summary>
        /// Count taken from the token. A nonzero value marks a definition that takes arguments,
        /// even before any have been added.
        /// </summary>
        public int Generic { get; private set; }

        public string TypeName { get; set; }

        /// <summary>
        /// Splits at commas not followed by a comma or ']'. "System.Int32, mscorlib,
        /// Culture=neutral" gives "mscorlib" after trimming, and a name without such a comma gives
        /// an empty string.
        /// </summary>
        public string AssemblyName
        {
            get
            {
                var assemblyName = Regex.Split(TypeName, ",(?![,\\]])");
                if (assemblyName.Length >= 2)
                    return assemblyName[1].Trim();
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Last dot segment of FullName: "System.Collections.Generic.List`1" gives "List`1". A name
        /// without dots is returned whole.
        /// </summary>
        public string Name
        {
            get
            {
                string fullname = FullName;
                var segments = fullname.Split('.');
                return segments[segments.Length - 1];
            }
        }

        /// <summary>
        /// Reflects the token's declared arity, whereas IsGeneric reflects whether arguments have
        /// actually been added to Liste.
        /// </summary>
        public bool IsCanGeneric
        {
            get { return Generic > 0; }
        }

        public bool IsGeneric
        {
            get { return Liste.Count > 0; }
        }

        public int CountGeneric
        {
            get { return Liste.Count; }
        }

        /// <summary>
        /// FullName minus its last segment and the dot before it. "System.Int32" gives "System",
        /// and "Int32" gives an empty string.
        /// </summary>
        public string Namespace
        {
            get
            {
                string fullname = FullName;
                var segments = fullname.Split('.');
                string last = segments[segments.Length - 1];

                if (segments.Length > 1)
                    return fullname.Substring(0, fullname.Length - last.Length - 1);
                else
                    return string.Empty;
            }
        }

        public string FullName
        {
            get
            {
                // Everything before the first comma, so the assembly part is dropped; the commas of
                // an array rank such as "[,]" stay.
                var parts = Regex.Split(TypeName, ",(?![,\\]])");
                if (parts.Length >= 0)
                    return parts[0];
                else
                    return string.Empty;
            }
        }

        /// <summary>
        /// Enumerable.First throws InvalidOperationException when Liste is empty.
        /// </summary>
        public TypeExpression SubType
        {
            get { return Liste.First(); }
        }

        /// <summary>
        /// Both patterns strip the Version, Culture and PublicKeyToken parts together with a
        /// neighbouring comma; the second also removes ", mscorlib".
        /// </summary>
        const string patternShort = @",?\sVersion=\d+\.\d+\.\d+\.\d+,?|\s,?Culture=\w+,?|\s,?PublicKeyToken=[\w\d]+,?";
        const string patternUltraShort = @",?\sVersion=\d+\.\d+\.\d+\.\d+,?|\s,?Culture=\w+,?|\s,?PublicKeyToken=[\w\d]+,?|, mscorlib";

        public string AssemblyQualifiedNameShort
        {
            get
            {
                string shorted = AssemblyQualifiedName;

                Regex reg = new Regex(patternShort, RegexOptions.Compiled);
                shorted = reg.Replace(shorted, string.Empty);
                return shorted;
            }
        }

        public string AssemblyQualifiedNameUltraShort
        {
            get
            {
                string shorted = AssemblyQualifiedName;

                Regex reg = new Regex(patternUltraShort, RegexOptions.Compiled);
                shorted = reg.Replace(shorted, string.Empty);
                return shorted;
            }
        }

        public string AssemblyQualifiedName
        {
            get
            {
                // A non-generic node returns TypeName unchanged, assembly part included.
                if (Generic == 0)
                    return TypeName;

                string assemblyQualifiedName;

                // The argument placeholder goes between the type name and its array brackets or
                // assembly part. "List`1[], mscorlib" becomes "List`1[{0}][], mscorlib".
                int pos = TypeName.IndexOfAny(new[] { ',', '[' });
                if (pos != -1)
                    assemblyQualifiedName = TypeName.Substring(0, pos) + "[{0}]" + TypeName.Substring(pos, TypeName.Length - pos);
                else
                    assemblyQualifiedName = TypeName + "[{0}]";

                string generic = string.Empty;
                string virgule = string.Empty;

                // Each argument is wrapped in its own brackets and the groups are joined by
                // commas. Two arguments A and B give "[A],[B]", which the format step turns into
                // "[[A],[B]]".
                if (Liste.Count > 1)
                {
                    foreach (BuildTypeExpression e in Liste)
                    {
                        generic += virgule + "[" + e.AssemblyQualifiedName + "]";
                        virgule = ",";
                    }
                }
                else if (Liste.Count == 1)
                {
                    generic += virgule + "[" + Liste[0].AssemblyQualifiedName + "]";
                }

                // With one Int32 argument the result is "List`1[[System.Int32, mscorlib]],
                // mscorlib". When no arguments were added, the open name is returned.
                return Liste.Count == 0 ? TypeName : string.Format(assemblyQualifiedName, generic);
            }
        }

        /// <summary>
        /// Returns the argument at index; an out-of-range index throws ArgumentOutOfRangeException.
        /// </summary>
        public BuildTypeExpression this[int index]
        {
            get { return Liste[index]; }
        }

        public Type Evaluate(Func<string, Type> ActionResolver)
        {
            // The resolver is tried first and Type.GetType second. If neither finds the type, null
            // is returned. A generic array's brackets are left out of the definition's name.
            string definition = IsGeneric ? Regex.Replace(TypeName, @"(\[,*\])+", "") : TypeName;
            Type tp = ActionResolver(definition);

            if (tp == null)
            {
                tp = Type.GetType(definition);

                if (tp == null)
                    return null;
            }

            // TypeName names only the generic definition, so the arguments are evaluated
            // recursively and then closed, and the array brackets of the name applied in turn;
            // with no arguments the definition itself is returned. A null argument makes
            // MakeGenericType throw.
            if (tp.IsGenericType == true && IsGeneric)
            {
                List<Type> genr = new List<Type>();

                foreach (TypeExpression e in Liste)
                    genr.Add(e.Evaluate(ActionResolver));

                tp = tp.MakeGenericType(genr.ToArray());
                // Each bracket group becomes one array step. "[]" (length 2) calls MakeArrayType()
                // for a vector, and "[,]" (length 3) calls MakeArrayType(2).
                foreach (Match rank in Regex.Matches(TypeName, @"\[,*\]"))
                    tp = rank.Length == 2 ? tp.MakeArrayType() : tp.MakeArrayType(rank.Length - 1);
            }

            return tp;
        }

        /// <summary>
        /// Uses FindType as the resolver, so nested names that carry arguments are parsed again
        /// instead of being looked up directly.
        /// </summary>
        public Type Evaluate()
        {
            return Evaluate(e => FindType(e));
        }

        public bool Check(Func<BuildTypeExpression, BuildTypeExpression> ActionResolver, out List<BuildTypeExpression> errors)
        {
            errors = new List<BuildTypeExpression>();

            // The resolver returns the faulty expression, or null when it accepts one. This node is
            // passed to it, and each argument's nodes through the argument's own Check.
            BuildTypeExpression result = ActionResolver(this);
            if (result != null)
                errors.Add(result);

            foreach (BuildTypeExpression e in Liste)
            {
                List<BuildTypeExpression> inner;
                e.Check(ActionResolver, out inner);
                errors.AddRange(inner);
            }

            // True only when neither this node nor any node below it produced an error.
            return errors.Count == 0;
        }

        private Type FindType(string typeName)
        {
            // Names without generic arguments, array names included, go straight to Type.GetType.
            // Names with "[[" arguments are parsed again and evaluated recursively.
            if (typeName.Contains("[[") == false)
            {
                Type tp = Type.GetType(typeName);
                if (tp != null)
                    return tp;
            }
            else
            {
                // The explicit string conversion runs Analyse, yielding the root TypeExpression of
                // a new tree.
                TypeExpression expression = (TypeExpression)(BuildTypeExpression)typeName;
                return expression.Evaluate(e => FindType(e));
            }

            return null;
        }

        /// <summary>
        /// Long form by default, so names keep their namespaces.
        /// </summary>
        public override string ToString()
        {
            return ToString(true);
        }

        public string ToString(bool longForm)
        {
            string value = longForm ? FullName : Name;

            if (IsCanGeneric)
            {
                // The arity suffix is cut at the backtick and array brackets follow the arguments.
                // "System.Collections.Generic.List`1[]" with Int32 gives "List<Int32>[]" in short
                // form.
                int pos = value.IndexOf("`");

                // When no arguments have been added, the result ends up as "List<>".
                value = value.Substring(0, pos) + "<";

                bool virgule = false;
                foreach (BuildTypeExpression e in Liste)
                {
                    if (virgule)
                        value += ", ";
                    value += e.ToString(longForm);
                    virgule = true;
                }

                // The trailing bracket groups of FullName, such as "[]" or "[,]", follow the
                // closing angle bracket.
                value += ">" + Regex.Match(FullName, @"(\[,*\])*$").Value;
            }

            return value;
        }

        [DebuggerStepThrough]
        public TypeExpression Translate(Type type)
        {
            return Translate(type.AssemblyQualifiedName);
        }

        /// <summary>
        /// Shallow copy with only TypeName replaced. MemberwiseClone copies the Liste reference, so
        /// the copy shares its argument list with this node.
        /// </summary>
        [DebuggerStepThrough]
        public TypeExpression Translate(string type)
        {
            TypeExpression clone = (TypeExpression)MemberwiseClone();
            clone.TypeName = type;

            return clone;
        }

        /// <summary>
        /// Also shallow: an argument added to either node afterwards appears in both.
        /// </summary>
        [DebuggerStepThrough]
        public TypeExpression Clone()
        {
            return (TypeExpression)MemberwiseClone();
        }

        #region IEnumerable<TypeExpression> Members

        [DebuggerStepThrough]
        System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
        {
            return Liste.GetEnumerator();
        }

        [DebuggerStepThrough]
        public IEnumerator<TypeExpression> GetEnumerator()
        {
            return Liste.GetEnumerator();
        }

        #endregion

        #region Explicit Overrides

        /// <summary>
        /// Equal when the runtime types match and the rebuilt names match exactly as strings. A
        /// type spelled with and without its assembly part therefore compares unequal.
        /// </summary>
        [DebuggerStepThrough]
        public override bool Equals(object obj)
        {
            return obj != null && obj.GetType() == GetType() && (obj as TypeExpression).AssemblyQualifiedName == AssemblyQualifiedName;
        }

        /// <summary>
        /// Hashes the same string that Equals compares, which keeps the two consistent.
        /// </summary>
        public override int GetHashCode()
        {
            return AssemblyQualifiedName.GetHashCode();
        }

        /// <summary>
        /// Both conversions parse through Analyse; a null Type throws NullReferenceException.
        /// </summary>
        [DebuggerStepThrough]
        public static explicit operator BuildTypeExpression(Type type)
        {
            return Analyse(type.AssemblyQualifiedName);
        }

        [DebuggerStepThrough]
        public static explicit operator BuildTypeExpression(string type)
        {
            return Analyse(type);
        }

        #endregion
    }
}

using System;
using System.Collections;
using System.Collections.Generic;
using System.Linq;
using System.Text.RegularExpressions;

namespace nortenia.CommonInteractive.Types
{
	/// <summary>
	/// Parses a type name, whether plain, generic or assembly-qualified, into a tree of type
	/// expressions. Each node holds the type arguments in Liste, in declaration order.
	/// </summary>
	[Serializable]
	[System.Diagnostics.DebuggerDisplay("{AssemblyQualifiedNameUltraShort}", Name = "TypeExpression")]
	public class BuildTypeExpression : IEnumerable<TypeExpression>
	{
		/// <summary>
		/// Removes the Version, Culture and PublicKeyToken parts of an assembly-qualified name,
		/// together with their neighbouring commas and spaces.
		/// </summary>
		private const String patternShort = @",?\sVersion=\d+\.\d+\.\d+\.\d+,?|\s,?Culture=\w+,?|\s,?PublicKeyToken=[\w\d]+,?";
		/// <summary>
		/// This is the same as patternShort, but it also removes ", mscorlib", so core types keep
		/// only the type name.
		/// </summary>
		private const String patternUltraShort = @",?\sVersion=\d+\.\d+\.\d+\.\d+,?|\s,?Culture=\w+,?|\s,?PublicKeyToken=[\w\d]+,?|, mscorlib";

		#region Fields
		protected LexicalAnalyzer _lexicalAnalyzer;
		protected internal List<TypeExpression> Liste;
		#endregion

		#region Methodes
		/// <summary>
		/// The first token has to be read before GetExpression, because GetExpression reads the
		/// analyzer's current match.
		/// </summary>
		protected internal virtual void Parse()
		{
			_lexicalAnalyzer.MoveNext();
			ExpressionValue = GetExpression();
			ExpressionValue.Parse();
		}
		#endregion

		#region Constructors
		private BuildTypeExpression()
		{
			Liste = new List<TypeExpression>();
		}

		protected BuildTypeExpression _rootExpression;
		/// <summary>
		/// A child expression shares the parent's lexical analyzer, so parsing the child moves the
		/// parent's read position too.
		/// </summary>
		public BuildTypeExpression(BuildTypeExpression rootExpression)
			: this(rootExpression._lexicalAnalyzer)
		{
			_rootExpression = rootExpression;
		}

		protected BuildTypeExpression(LexicalAnalyzer lexicalAnalyzer)
			: this()
		{
			_lexicalAnalyzer = lexicalAnalyzer;
		}
		#endregion

		#region Statics Methodes

		/// <summary>
		/// The entry point. It parses a type name string and returns the root expression. The root
		/// is a TypeGenericExpression when the first token carries a backtick arity.
		/// </summary>
		public static TypeExpression Analyse(String requete)
		{
			var td = new BuildTypeExpression(new LexicalAnalyzer(requete));
			td.Parse();
			return td.ExpressionValue;
		}

		public static TypeExpression Analyse(Type type)
		{
			return BuildTypeExpression.Analyse(type.AssemblyQualifiedName);
		}
		#endregion

		#region Methodes
		protected TypeExpression GetExpression()
		{
			// The arity parsed from "`n" decides the node kind. With 0 the node is a leaf. Any
			// other arity gives a node that goes on to parse its type arguments.
			return _lexicalAnalyzer.Generic == 0 ? new TypeExpression(this) { Generic = _lexicalAnalyzer.Generic, TypeName = _lexicalAnalyzer.Value } : new TypeGenericExpression(this) { Generic = _lexicalAnalyzer.Generic, TypeName = _lexicalAnalyzer.Value };
		}

		public void Add(TypeExpression item)
		{
			Liste.Add(item);
		}
		public void Add(int position, TypeExpression item)
		{
			Liste.Insert(position, item);
		}

		/// <summary>
		/// The string overloads parse the text first, so the stored argument is a complete
		/// expression tree and not the raw text.
		/// </summary>
		public void Add(String item)
		{
			TypeExpression te = BuildTypeExpression.Analyse(item);
			Liste.Add(te);
		}

		public void Add(int position, String item)
		{
			TypeExpression te = BuildTypeExpression.Analyse(item);
			Liste.Insert(position, te);
		}

		public void Add(Type item)
		{
			TypeExpression te = BuildTypeExpression.Analyse(item.AssemblyQualifiedName);
			Liste.Add(te);
		}

		public void Add(int position, Type item)
		{
			TypeExpression te = BuildTypeExpression.Analyse(item.AssemblyQualifiedName);
			Liste.Insert(position, te);
		}


		#endregion

		public TypeExpression ExpressionValue { get; set; }

		public int Generic { get; private set; }

		public String TypeName { get; set; }
		public String AssemblyName
		{
			get
			{
				// Index 1 is the assembly's simple name only. The version and culture parts fall
				// at later indexes and are dropped.
				var assemblyName = Regex.Split(TypeName, ",(?![,\\]])");
				if (assemblyName.Length > 1)
					return assemblyName[1].Trim();
				return String.Empty;
			}
		}

		public String Name
		{
			get
			{
				// The last dot-separated segment of FullName. For
				// "System.Collections.Generic.List`1" this gives "List`1".
				var segments = FullName.Split('.');
				return segments[segments.Length - 1];
			}
		}


		/// <summary>
		/// True when the name declares an arity, even if no arguments have been parsed yet.
		/// IsGeneric checks for parsed arguments.
		/// </summary>
		public bool IsCanGeneric
		{
			get
			{
				return Generic > 0;
			}
		}


		public bool IsGeneric
		{
			get
			{
				return Liste.Count > 0;
			}
		}

		public int CountGeneric
		{
			get
			{
				return Liste.Count;
			}
		}




		public String Namespace
		{
			get
			{
				String fullname = FullName;
				// For "System.Text.StringBuilder" the segment count is 3 and the namespace is
				// "System.Text". A name with no dot has an empty namespace.
				String[] segments = fullname.Split('.');
				String last = segments[segments.Length - 1];
				if (segments.Length > 1)
					return fullname.Substring(0, fullname.Length - last.Length - 1);
				else
					return String.Empty;
			}
		}

		public String FullName
		{
			get
			{
				// The commas of an array rank such as "[,]" do not split.
				var parts = Regex.Split(TypeName, ",(?![,\\]])");
				// Split always returns at least one element, so this check is always true and parts[0]
				// is returned.
				if (parts.Length >= 0)
					return parts[0];
				return String.Empty;
			}
		}

		public TypeExpression SubType
		{
			get
			{
				// This throws InvalidOperationException when there are no type arguments.
				return Liste.First();
			}
		}



		public String AssemblyQualifiedNameShort
		{
			get
			{
				var shorted = this.AssemblyQualifiedName;
				// A new compiled Regex is built on every get, so compilation is paid on each call.
				var reg = new Regex(BuildTypeExpression.patternShort, RegexOptions.Compiled);
				shorted = reg.Replace(shorted, String.Empty);
				return shorted;
			}
		}

		public String AssemblyQualifiedNameUltraShort
		{
			get
			{
				var shorted = this.AssemblyQualifiedName;
				var reg = new Regex(BuildTypeExpression.patternUltraShort, RegexOptions.Compiled);
				shorted = reg.Replace(shorted, String.Empty);
				return shorted;
			}
		}

		/// <summary>
		/// Puts the type arguments back into the name. For TypeName "List`1, mscorlib" with
		/// argument A, the result is "List`1[[A]], mscorlib".
		/// </summary>
		public String AssemblyQualifiedName
		{
			get
			{
				if (Generic == 0)
					return TypeName;
				else
				{
					String assemblyQualifiedName;
					// The arguments go before the array brackets or the assembly part.
					var pos = TypeName.IndexOfAny(new[] { ',', '[' });
					if (pos != -1)
						assemblyQualifiedName = TypeName.Substring(0, pos) + "[{0}]" + TypeName.Substring(pos, TypeName.Length - pos);
					else
						assemblyQualifiedName = TypeName + "[{0}]";

					String generic = String.Empty;
					String virgule = String.Empty;
					if (Liste.Count > 1)
					{
						foreach (var be in Liste)
						{
							generic += virgule + "[" + be.AssemblyQualifiedName + "]";
							virgule = ",";
						}
					}
					else
						if (Liste.Count == 1)
					{
						generic += "[" + Liste[0].AssemblyQualifiedName + "]";
					}
					// A generic node with no arguments gives the plain name.
					return Liste.Count == 0 ? TypeName : String.Format(assemblyQualifiedName, generic);
				}
			}
		}



		public BuildTypeExpression this[int index]
		{
			get
			{
				return Liste[index];
			}
		}

		/// <summary>
		/// Tries the caller's resolver first and falls back to Type.GetType. If the outer type
		/// cannot be found, the result is null.
		/// </summary>
		public Type Evaluate(Func<string, Type> ActionResolver)
		{
			Type type;
			// A generic array's brackets are left out of the definition's name.
			String definition = IsGeneric ? Regex.Replace(TypeName, @"(\[,*\])+", "") : TypeName;
			type = ActionResolver(definition);
			if (type == null)
			{
				type = Type.GetType(definition);
				if (type == null)
					return null;
			}

			// Each argument is resolved recursively, then the array brackets of the name are
			// applied in turn; with no arguments the definition itself is returned. If any
			// argument resolves to null, MakeGenericType throws.
			if (type.IsGenericType && IsGeneric)
			{
				var lt = new List<Type>();
				foreach (TypeExpression te in Liste)
					lt.Add(te.Evaluate(ActionResolver));
				type = type.MakeGenericType(lt.ToArray());
				foreach (Match rank in Regex.Matches(TypeName, @"\[,*\]"))
					type = rank.Length == 2 ? type.MakeArrayType() : type.MakeArrayType(rank.Length - 1);
			}

			return type;
		}

		public Type Evaluate()
		{
			return Evaluate((e) => FindType(e));
		}

		/// <summary>
		/// This node is passed to the resolver, and each argument's nodes through the argument's
		/// own Check. A non-null return value counts as an error.
		/// </summary>
		public bool Check(Func<BuildTypeExpression, BuildTypeExpression> ActionResolver, out List<BuildTypeExpression> errors)
		{
			BuildTypeExpression exp;
			errors = new List<BuildTypeExpression>();
			exp = ActionResolver(this);
			if (exp != null)
				errors.Add(exp);
			foreach (TypeExpression te in Liste)
			{
				List<BuildTypeExpression> inner;
				te.Check(ActionResolver, out inner);
				errors.AddRange(inner);
			}
			return errors.Count == 0;
		}

		private Type FindType(String typeName)
		{
			Type type;
			TypeExpression exp;
			// A name without generic arguments, an array name included, goes straight to
			// Type.GetType. A name with "[[" arguments is parsed again and evaluated recursively.
			if (!typeName.Contains("[["))
			{
				type = Type.GetType(typeName);

				if (type != null)
					return type;
			}
			else
			{
				exp = (TypeExpression)BuildTypeExpression.Analyse(typeName);
				return exp.Evaluate((c) => FindType(c));
			}
			return null;

		}

		public override String ToString()
		{
			return ToString(true);
		}

		public String ToString(bool longForm)
		{
			// Cuts the name at the backtick and adds C#-style angle brackets. For List`1 with
			// argument Int32 this gives "List<Int32>"; array brackets follow the arguments.
			String value = longForm ? FullName : Name;
			if (IsCanGeneric)
			{
				// IsCanGeneric ensures a backtick is present, because Generic only comes from a
				// "`n" match.
				int pos = value.IndexOf("`");
				value = value.Substring(0, pos) + "<";
				bool virgule = false;
				foreach (BuildTypeExpression te in Liste)
				{
					if (virgule)
						value += ", ";
					value += te.ToString(longForm);
					virgule = true;
				}
				value += ">" + Regex.Match(FullName, @"(\[,*\])*$").Value;
			}
			return value;
		}

		public TypeExpression Translate(Type type)
		{
			return Translate(type.AssemblyQualifiedName);
		}

		public TypeExpression Translate(String type)
		{
			// This is a shallow copy, so the clone shares Liste and the lexical analyzer with the
			// source.
			var clone = (TypeExpression)MemberwiseClone();
			clone.TypeName = type;
			return clone;
		}

		public TypeExpression Clone()
		{
			var clone = (TypeExpression)this.MemberwiseClone();
			return clone;
		}

		System.Collections.IEnumerator System.Collections.IEnumerable.GetEnumerator()
		{
			return this.Liste.GetEnumerator();
		}


		public System.Collections.Generic.IEnumerator<TypeExpression> GetEnumerator()
		{
			return this.Liste.GetEnumerator();
		}

		public override bool Equals(object obj)
		{
			// Two expressions are equal when they have the same runtime type and their full
			// assembly-qualified names are equal as ordinal strings.
			return obj != null && obj.GetType() == this.GetType() && ((obj as TypeExpression).AssemblyQualifiedName == this.AssemblyQualifiedName);
		}

		public override int GetHashCode()
		{
			return this.AssemblyQualifiedName.GetHashCode();
		}

		public static explicit operator BuildTypeExpression(Type type)
		{
			return Analyse(type.AssemblyQualifiedName);
		}

		public static explicit operator BuildTypeExpression(String type)
		{
			return Analyse(type);
		}
	}



	public enum TokenType
	{
		Word,
		EndOfFile
	}

	/// <summary>
	/// A regex tokenizer over a type name. Each match is one bracket-delimited segment.
	/// </summary>
	[Serializable]
	[System.Diagnostics.DebuggerStepThroughAttribute()]
	public class LexicalAnalyzer
	{
		/// <summary>
		/// A token is an optional leading comma, then either array brackets (those of a generic array
		/// after its arguments) or an optional bracket and name characters including dots,
		/// backticks, commas, '=', '+' of a nested type and spaces, then more such characters and
		/// array brackets such as "[]" or "[,]", then an optional closing bracket.
		/// </summary>
		const String Pattern1 = @",?(?:(?:\[,*\])+|\[?[\w\d.`,=+ ]+)(?:[\w\d.`,=+ ]|\[,*\])*\]?";
		const String Pattern2 = @"`\d+";
		String expression;
		String _lastWord;
		private Match match;
		private Match match2;
		private Match previousMatch;

		public LexicalAnalyzer(String expression)
		{
			this.expression = expression;
		}

		public TokenType MoveNext()
		{
			this.previousMatch = match;
			// The first call starts the matching. Later calls go forward with NextMatch.
			// PreviousMatch is null after the first call.
			if (match == null)
			{
				match = Regex.Match(expression, Pattern1, RegexOptions.Compiled);
				match2 = null;
			}
			else
				match = match.NextMatch();
			if (match.Success)
			{
				// Looks for the "`n" arity in the current token, for use by Generic.
				this.match2 = Regex.Match(this.Current, Pattern2, RegexOptions.Compiled);
				this._lastWord = this.Current;
				return TokenType.Word;
			}

			return TokenType.EndOfFile;
		}



		public String Current
		{
			get
			{
				return match.Value;
			}
		}

		public string LastWord
		{
			get
			{
				return this._lastWord;
			}
		}

		public Match CurrentMatch
		{
			get
			{
				return match;
			}
		}

		public Match PreviousMatch
		{
			get
			{
				return previousMatch;
			}
		}

		public String Previous
		{
			get
			{
				return previousMatch.Value;
			}
		}



		public int Generic
		{
			get
			{
				// "`2" gives 2. A token with no arity gives 0.
				if (match2 != null && match2.Success)
					return int.Parse(match2.Value.Replace("`", ""));
				return 0;
			}
		}


		public string Value
		{
			get
			{
				// Removes the brackets around an argument and a leading ",[", leaving the bare name
				// text with its array brackets, also those at its start.
				return Regex.Replace(match.Value, @"^,?\[(?!,*\])|(?<!\[,*)\]$", "");
			}
		}

		/// <summary>
		/// Bracket depth of the expression at index: the '[' before it less the ']' before it.
		/// </summary>
		public int Depth(int index)
		{
			int depth = 0;
			for (int i = 0; i < index; i++)
				depth += expression[i] == '[' ? 1 : expression[i] == ']' ? -1 : 0;
			return depth;
		}


	}

	[Serializable]
	public class TypeExpression : BuildTypeExpression
	{

		[System.Diagnostics.DebuggerStepThroughAttribute()]
		public TypeExpression(BuildTypeExpression expression)
			: base(expression)
		{
		}

		protected internal override void Parse()
		{
		}
	}

	[Serializable]
	public class TypeGenericExpression : TypeExpression
	{
		[System.Diagnostics.DebuggerStepThroughAttribute()]
		public TypeGenericExpression(BuildTypeExpression expression) : base(expression)
		{
		}

		/// <summary>
		/// Reads the argument tokens until the declared arity is filled, then adds the following
		/// token to TypeName when it is this type's assembly suffix: it sits at the bracket depth
		/// where the name ends. A token at another depth (the next argument of an outer type, or
		/// its suffix) is left to the outer type.
		/// </summary>
		protected internal override void Parse()
		{
			int depth = _lexicalAnalyzer.Depth(_lexicalAnalyzer.CurrentMatch.Index + _lexicalAnalyzer.CurrentMatch.Length);
			while (TokenType.EndOfFile != _lexicalAnalyzer.MoveNext())
			{
				ExpressionValue = GetExpression();
				// Only the first Generic tokens become arguments. Each one still parses its own
				// nested arguments before the loop goes on.
				if (Generic - Liste.Count > 0)
					Add(ExpressionValue);
				ExpressionValue.Parse();
				if (Generic > 0 && Generic - Liste.Count == 0)
				{
					var next = _lexicalAnalyzer.CurrentMatch.NextMatch();
					if (next.Success && _lexicalAnalyzer.Depth(next.Index) == depth)
					{
						_lexicalAnalyzer.MoveNext();
						TypeName += _lexicalAnalyzer.Value;
					}
					return;
				}
			}
		}
	}
}

namespace nortenia.Types
{
    using System;
    using System.Diagnostics;
    using System.Text.RegularExpressions;

    /// <summary>
    /// Token kinds returned by MoveNext: a matched word, or the end of the input.
    /// </summary>
    public enum TokenType
    {
        Word,
        EndOfFile
    }

    /// <summary>
    /// Walks a type name with a regex, one bracketed or comma-led segment at a time, and tracks any
    /// generic arity in the current token. A token keeps the '+' of a nested type and the brackets
    /// of an array, e.g. "System.Environment+SpecialFolder" or "System.Int32[,]"; the brackets of
    /// a generic array after its arguments lead the next token, e.g. "[], mscorlib".
    /// </summary>
    [Serializable, DebuggerStepThrough]
    public class LexicalAnalyzer
    {
        private const string Pattern1 = @",?(?:(?:\[,*\])+|\[?[\w\d.`,=+ ]+)(?:[\w\d.`,=+ ]|\[,*\])*\]?";
        private const string Pattern2 = @"`\d+";
        private string expression;
        private string _lastWord;
        private Match match;
        private Match match2;
        private Match previousMatch;

        public LexicalAnalyzer(string expression)
        {
            this.expression = expression;
        }

        public TokenType MoveNext() //Moves to the next token if it exists and returns its type.
        {
            // Saved before advancing so Previous still reads the token just left.
            this.previousMatch = this.match;
            if (this.match == null)
            {
                // The first call starts matching from the beginning; later calls continue from the
                // last match.
                this.match = Regex.Match(this.expression, Pattern1, RegexOptions.Compiled);
                // Clears the arity so a new scan does not report the old one.
                this.match2 = null;
            }
            else
            {
                this.match = this.match.NextMatch();
            }
            if (this.match.Success)
            {
                // Looks for a backtick count inside the token, e.g. "Dictionary`2" gives an arity
                // of 2.
                this.match2 = Regex.Match(this.Current, Pattern2, RegexOptions.Compiled);
                this._lastWord = this.Current;
                return TokenType.Word;
            }
            else
            {
                return TokenType.EndOfFile;
            }
        }

        /// <summary>
        /// Throws if read before the first MoveNext, since match is still null.
        /// </summary>
        public string Current
        {
            get
            {
                return this.match.Value;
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
                return this.match;
            }
        }
        public Match PreviousMatch
        {
            get
            {
                return this.previousMatch;
            }
        }

        /// <summary>
        /// Throws if read before the second MoveNext, since previousMatch is still null.
        /// </summary>
        public string Previous
        {
            get
            {
                return this.previousMatch.Value;
            }
        }

        /// <summary>
        /// Returns 0 when the current token has no backtick count.
        /// </summary>
        public int Generic
        {
            get
            {
                if ((this.match2 != null) && this.match2.Success)
                {
                    return int.Parse(this.match2.Value.Replace("`", ""));
                }
                return 0;
            }
        }

        /// <summary>
        /// Strips the brackets around an argument and a leading ",[" so only the bare text of the
        /// token is left; array brackets such as "[]" or "[,]" stay, also at its start.
        /// </summary>
        public string Value
        {
            get
            {
                return Regex.Replace(this.match.Value, @"^,?\[(?!,*\])|(?<!\[,*)\]$", "");
            }
        }

        /// <summary>
        /// Bracket depth of the expression at index: the '[' before it less the ']' before it.
        /// </summary>
        public int Depth(int index)
        {
            int depth = 0;
            for (int i = 0; i < index; i++)
                depth += this.expression[i] == '[' ? 1 : this.expression[i] == ']' ? -1 : 0;
            return depth;
        }
    }
}

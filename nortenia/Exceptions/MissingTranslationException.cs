/*
 * An exception for a translation lookup that found no value, carrying a CategoryName through
 * ICategory. The context-and-key constructor builds its own message. The parameterless and
 * message-only constructors leave CategoryName unset, while the other three set it to
 * "MissingTranslation".
 */
using System;
using nortenia.Interfaces;

namespace nortenia.Exceptions
{
    [Serializable]
    public class MissingTranslationException : Exception, ICategory
    {

        #region Constructor

        public MissingTranslationException()
        { }

        public MissingTranslationException(string message)
            : base(message)
        {
        }

        /// <summary>
        /// For context "Home" and key "title" the message is "Missing configuration for context =
        /// Home key = title".
        /// </summary>
        public MissingTranslationException(string context,string keyString, Exception inner)
            : base(string.Format("Missing configuration for context = {0} key = {1}",context,keyString), inner) 
        {
            CategoryName = "MissingTranslation";
        }

        public MissingTranslationException(string message, Exception inner)
            : base(message, inner)
        {
            CategoryName = "MissingTranslation";
        }

        protected MissingTranslationException(
            System.Runtime.Serialization.SerializationInfo info,
            System.Runtime.Serialization.StreamingContext context)
            : base(info, context)
        {
            // CategoryName is not read back from the serialized data; after deserialization it is
            // set to "MissingTranslation" again.
            CategoryName = "MissingTranslation";
        }

        #endregion

        #region Properties

        /// <summary>
        /// Backing field for CategoryName; it is null until a constructor or caller assigns it.
        /// </summary>
        private string _CategoryName;
        
        public string CategoryName
        {
            get { return _CategoryName; }
            set { _CategoryName = value; }
        }

        #endregion
    }
}

/*
 * Exception signalling a missing file, with the usual constructor set, including the protected one
 * that rebuilds the exception from serialized data.
 */
namespace nortenia.Types
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class MissingFileException : Exception
    {
        public MissingFileException()
        {
        }
        
        public MissingFileException(string message)
            : base(message)
        {
        }
        
        public MissingFileException(string message, Exception inner)
            : base(message, inner)
        {
        }
        
        protected MissingFileException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

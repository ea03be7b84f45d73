/*
 * Exception type for the lazy loading code, offering the standard message, inner-exception and
 * serialization constructors so it can be rebuilt from serialized data.
 */
namespace nortenia.Types.LazyLoading
{
    using System;
    using System.Runtime.Serialization;

    [Serializable]
    public class LazyException : Exception
    {
        public LazyException()
        {
        }
        
        public LazyException(string message)
            : base(message)
        {
        }
        
        public LazyException(string message, Exception inner)
            : base(message, inner)
        {
        }
        
        protected LazyException(SerializationInfo info, StreamingContext context)
            : base(info, context)
        {
        }
    }
}

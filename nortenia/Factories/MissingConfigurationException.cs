/*
 * Exception for a missing configuration element of type T; its message is formatted again on each
 * read using Factory.InstanceSection.
 */
using System;
using System.Configuration;
using System.Runtime.Serialization;
using System.Globalization;

namespace nortenia.Factories
{
    [Serializable]
    public class MissingConfigurationException<T> : Exception where T : ConfigurationElement
    {
        /// <summary>
        /// In the default text, {0} becomes T's type name and {1} the section's full type name; a
        /// custom message without placeholders comes back unchanged.
        /// </summary>
        public MissingConfigurationException() : this("Missing configuration {0} in {1}") { }
        public MissingConfigurationException(string message) : base(message) { }
        public MissingConfigurationException(string message, Exception inner) : base(message, inner) { }
        protected MissingConfigurationException(
            SerializationInfo info,
            StreamingContext context)
            : base(info, context) { }

        public override string Message
        {
            get
            {
                return string.Format(CultureInfo.CurrentCulture, base.Message, typeof(T).ToString(), Facades.Factory.InstanceSection.GetType().FullName);
            }
        }
    }
}

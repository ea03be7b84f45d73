/*
 * A static factory that builds the configured translation provider. It reads the
 * "nortenia.translate" section, resolves its ProviderType by name, creates the type through its
 * parameterless constructor and casts it to T, then converts the section to a NameValueCollection
 * and calls Initialize before returning. Each call builds a new provider; nothing is cached.
 */
using System;
using System.Collections.Specialized;
using System.Configuration;
using nortenia.Configuration.Globalization;
using nortenia.Translate.Globalization;
using nortenia.Cast;

namespace nortenia.Translate.Globalization
{
    public static class Translation
    {
        /// <summary>
        /// Create Provider.
        /// </summary>
        public static T Provider<T>() where T : ITranslationProvider
        {
            
            // GetSection returns null when the section is absent, and the next line then throws
            // NullReferenceException.
            ProviderGlobalizationSection section = (ProviderGlobalizationSection)ConfigurationManager.GetSection(ProviderGlobalizationSection.DefaultSectionName);
            // Type.GetType needs an assembly-qualified name unless the type is in the calling
            // assembly or mscorlib.
            Type type = Type.GetType(section.ProviderType);
            if (type == null) throw new NullReferenceException("la valeur translation.provider.providerType dans le fichier de configuration n'est pas definie");
            T provider;
            try
            {
                // A failed construction or a failed cast to T is wrapped in an Exception that
                // names the type.
                provider = (T)Activator.CreateInstance(type);
            }
            catch (Exception ex)
            {
                throw new Exception("Error initialized " + type.Name, ex);
            }
            NameValueCollection config = new CastPropertyCollection().From(section);
            // Initialize runs before the provider is returned, so callers never receive an
            // unconfigured instance.
            provider.Initialize(config);
            return provider;
        }
    }
}

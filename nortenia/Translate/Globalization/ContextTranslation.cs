/*
 * Holds the coordinates of one translation lookup, a context, a key and a culture, and copies
 * itself with some of them replaced. Each Clone overload creates an instance of the runtime type
 * through Activator, so a subclass needs a public parameterless constructor, then copies every
 * public readable and writable property by reflection, including any a subclass adds.
 * TranslationProvider clones its DefaultContext on each string-based call, so those calls leave
 * the shared default unchanged.
 */
using System;
using System.Globalization;
using System.Reflection;

namespace nortenia.Translate.Globalization
{
    public class ContextTranslation
    {
        #region Property

        public string Context { get; set; }
        public string Key { get; set;  }
        public CultureInfo Culture { get; set; }

        #endregion

        public ContextTranslation()
        {
            // The culture is the calling thread's culture at construction time, not at lookup
            // time; callers that need the current culture pass it to a Clone overload.
            Culture = System.Threading.Thread.CurrentThread.CurrentCulture;
            Context = "Common";
        }

        public  ContextTranslation(string key)
            : this()
        {
            // Context stays "Common" and Culture stays the thread culture set by the parameterless
            // constructor.
            Key = key;
        }

        public virtual ContextTranslation Clone()
        {
            // Activator runs the parameterless constructor, so the clone first gets the default
            // context and culture, which the copied properties then overwrite.
            var clone = (ContextTranslation)Activator.CreateInstance(GetType());
            // The copy is shallow: reference values such as the CultureInfo are shared between the
            // original and the clone.
            foreach (var prop in GetType().GetProperties())
                if (prop.CanRead && prop.CanWrite)
                    prop.SetValue(clone, prop.GetValue(this, null), null);
            return clone;
        }

        public virtual ContextTranslation Clone(string key)
        {
            ContextTranslation clone = (ContextTranslation)Activator.CreateInstance(GetType());
            foreach (PropertyInfo prop in GetType().GetProperties())
            {
                // Key is skipped because it is assigned after the loop; the result would be the
                // same without the check.
                if (prop.Name != "Key")
                {
                    if (prop.CanRead && prop.CanWrite)
                        prop.SetValue(clone, prop.GetValue(this, null), null);
                }
            }
            // A null key is stored as given; providers that read Key later may fail on it.
            clone.Key = key;
            return clone;
        }

        public virtual ContextTranslation Clone(string key, string context)
        {
            ContextTranslation clone = (ContextTranslation)Activator.CreateInstance(GetType());
            foreach (PropertyInfo prop in GetType().GetProperties())
            {
                // Context and Key are both skipped and assigned from the arguments; Culture and
                // any subclass properties come from this instance.
                if ((prop.Name != "Key") && (prop.Name != "Context"))
                {
                    if (prop.CanRead && prop.CanWrite)
                        prop.SetValue(clone, prop.GetValue(this, null), null);
                }
            }
            clone.Key = key;
            clone.Context = context;
            return clone;
        }

        public virtual ContextTranslation Clone(string key, string context, CultureInfo culture)
        {
            ContextTranslation clone = (ContextTranslation)Activator.CreateInstance(GetType());
            foreach (PropertyInfo prop in GetType().GetProperties())
            {
                // For Clone("title", "Home", fr-FR) on a subclass with an extra property, the
                // extra property is copied and the three arguments replace key, context and
                // culture.
                if ((prop.Name != "Key" && prop.Name != "Context") && (prop.Name != "Culture"))
                {
                    if (prop.CanRead && prop.CanWrite)
                        prop.SetValue(clone, prop.GetValue(this, null), null);
                }
            }
            clone.Key = key;
            clone.Context = context;
            clone.Culture = culture;
            return clone;
        }

        public virtual ContextTranslation Clone(string key, CultureInfo culture)
        {
            ContextTranslation clone = (ContextTranslation)Activator.CreateInstance(GetType());
            foreach (PropertyInfo prop in GetType().GetProperties())
            {
                // Only Key and Culture are replaced, so the clone keeps this instance's Context.
                if ((prop.Name != "Key") && (prop.Name != "Culture"))
                {
                    if (prop.CanRead && prop.CanWrite)
                        prop.SetValue(clone, prop.GetValue(this, null), null);
                }
            }
            clone.Key = key;
            clone.Culture = culture;
            return clone;
        }
    }
}

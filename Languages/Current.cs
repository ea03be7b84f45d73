/*
 * Holds the process-wide ILanguage for this assembly. GetLanguages reflects over the assembly's
 * exported classes that implement ILanguage and creates one instance of each. The Language getter
 * then lazily picks the first instance with IsDefault set, unless the setter has already assigned
 * a value.
 */
using System;
using System.Collections.Generic;
using System.Reflection;

namespace Languages
{
    public class Current
    {
        private static ILanguage _Language = null;

        private Current()
        {
        }

        public static ILanguage Language
        {
            get {
                // If no discovered language reports IsDefault, the field stays null, so every
                // later read rescans the assembly and returns null.
                if (_Language == null)
                {
                    List<ILanguage> Languages = GetLanguages();

                    for (int i = 0; i < Languages.Count; i++)
                    {
                        if (Languages[i].IsDefault)
                        {
                            _Language = Languages[i];
                            return _Language;
                        }
                    }
                }
                return _Language;
            }
            set
            {
                _Language = value;
            }
        }

        public static List<ILanguage> GetLanguages()
        {
            List<ILanguage> Languages = new List<ILanguage>();

            // Get all exported types in this assembly
            Type[] oTypes = Assembly.GetExecutingAssembly().GetExportedTypes();
            for (int i = 0; i < oTypes.Length; i++)
            {

                // If this class implements ILanguage, instance and add it to the list of languages.
                if (oTypes[i].IsClass && oTypes[i].GetInterface("ILanguage") != null)
                {
                    try
                    {
                        ILanguage Language = (ILanguage)Activator.CreateInstance(oTypes[i]);
                        if (Language != null) Languages.Add(Language);
                    }
                    catch (Exception)
                    {
                    }
                }
            }
            return Languages;
        }
    }
}

using System;
using System.Collections.Generic;

namespace Languages {
    /// <summary>
    /// One named string of a language, as the generator writes it.
    /// </summary>
    [Serializable]
    public class Resource {
        public string PropertyName { get; set; }
        public string Value { get; set; }
        public string Comment { get; set; }
    }

    /// <summary>
    /// A string on its way through the translator, with the grid cell its result goes to.
    /// </summary>
    public class TranslationResource {
        public int Index { get; set; }
        public string EnglishName { get; set; }
        public string PropertyName { get; set; }
        public string Comment { get; set; }
        public string Value { get; set; }
    }

    [Serializable]
    public class ResourceCollection : List<Resource> {
    }

    [Serializable]
    public class ResourceLanguageCollection : List<ResourceLanguage> {
    }
}

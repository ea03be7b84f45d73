using System;

namespace nortenia.Editor.Configuration.formWpf
{
    /// <summary>
    /// A type listed in the selector.
    /// </summary>
    public class DescType
    {
        public DescType(Type type)
        {
            Type = type;
        }

        public Type Type { get; private set; }
    }
}

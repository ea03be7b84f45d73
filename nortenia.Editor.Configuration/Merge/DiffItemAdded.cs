/*
 * A DiffItem whose type is set to SectionAdded, built from an editor section and a configuration
 * section.
 */
using System;

namespace nortenia.Editor.Configuration.Merge
{
    public class DiffItemAdded:DiffItem 
    {
        internal DiffItemAdded(ElementSection elementSection, System.Configuration.ConfigurationSection section)
            : base(elementSection , section)
        {
            this.Type = EnumDiff.SectionAdded;
        }
    }
}

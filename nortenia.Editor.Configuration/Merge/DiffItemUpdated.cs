/*
 * Diff entry preset to EnumDiff.SectionUpdated. Its internal constructor keeps creation inside
 * this assembly and hands both section objects to DiffItem.
 */
using System;
using System.Configuration;

using nortenia.Collections;
using nortenia.Types;

namespace nortenia.Editor.Configuration.Merge
{
    public class DiffItemUpdated : DiffItem
    {
        internal DiffItemUpdated(ElementSection elementSection, ConfigurationSection section)
            : base(elementSection, section)
        {
            Type = EnumDiff.SectionUpdated;
        }
    }
}

/*
 * Two enums: the kind of section difference found, and which side (left or right).
 */
using System.Configuration;

using nortenia.Collections;

namespace nortenia.Editor.Configuration.Merge
{
    public enum EnumDiff
    {
        SectionUpdated,
        SectionAdded,
        SectionDeleted
    }

    public enum Enumside
    {
        Left,
        Right
    }
}

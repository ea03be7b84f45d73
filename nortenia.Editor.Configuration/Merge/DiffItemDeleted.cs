/*
 * Tags a difference as a deleted section; DiffItem.Create picks it when the section is null.
 */
using System;
using System.Configuration;

namespace nortenia.Editor.Configuration.Merge
{
	public class DiffItemDeleted : DiffItem
	{
		internal  DiffItemDeleted(ElementSection elementSection, ConfigurationSection section)
			:base(elementSection,section)
		{
			Type = EnumDiff.SectionDeleted;
		}
	}
}

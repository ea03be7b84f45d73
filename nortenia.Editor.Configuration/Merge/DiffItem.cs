/*
 * Classifies a section comparison as added, deleted or updated, wrapping the editor tree node as
 * the left side and a loaded section as the right; each subclass sets Type.
 */
using System.Configuration;

namespace nortenia.Editor.Configuration.Merge
{
	public abstract class DiffItem
	{
		public static DiffItem Create(ElementSection elementSection,ConfigurationSection section)
		{
			DiffItem ret;
			// A missing tree node means added, even when the section is also null.
			if (elementSection == null)
			{
				ret = new DiffItemAdded(elementSection, section);
			}
			else if (section == null)
			{
				ret = new DiffItemDeleted(elementSection, section);
			}
			else
			{
				ret = new DiffItemUpdated(elementSection, section);
			}

			return ret;
		}

		protected DiffItem(ElementSection elementSection, ConfigurationSection section)
		{
			Left = new Diff(elementSection, Enumside.Left);
			Right = new Diff(section, Enumside.Right);
		}

		public EnumDiff Type
		{
			get;
			set;
		}

		public Diff Left
		{
			get;
			set;
		}

		public Diff Right
		{
			get;
			set;
		}
	}
}

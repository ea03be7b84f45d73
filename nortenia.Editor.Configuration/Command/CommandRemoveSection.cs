using System.Configuration;

using nortenia.Configuration;


namespace nortenia.Editor.Configuration.Command
{
	/// <summary>
	/// Removal of a whole section, kept with its position so undo can put it back in place.
	/// </summary>
	public class CommandRemoveSection : ICommand
	{
		IElementSection section;
		int index;

		public CommandRemoveSection(int index, IElementSection section)
		{
			this.section = section;
			this.index = index;
		}

		/// <summary>
		/// The collection that holds the section: its group's, or the configuration's at the root.
		/// </summary>
		internal static ConfigurationSectionCollection Owner(IElementSection section)
		{
			ElementSection parent = section.ParentItem as ElementSection;
			return parent.HasGroup ? parent.Group.Sections : Datas.Configuration.Sections;
		}

		public void Redo()
		{
			// Removes the section both from the configuration and from the tree; the element must
			// be a ConfigurationSection.
			Owner(section).Remove((section.ConfigurationElement as ConfigurationSection).SectionInformation.Name);
			(section.ParentItem as ElementSection).Items.Remove(section);
		}

		public void Undo()
		{
			ConfigurationSection configurationSection = section.ConfigurationElement as ConfigurationSection;
			// Index must still fit in the parent list, or Insert throws.
			Owner(section).Add(configurationSection.SectionInformation.Name, configurationSection);
			// The removal emptied the section; it gets back the xml it had when it was deleted.
			ElementSection node = section as ElementSection;
			if (node.RawXml != null)
				node.SetRawXml(node.RawXml.ToString());
			(section.ParentItem as ElementSection).Items.Insert(index, section);
		}
	}
}

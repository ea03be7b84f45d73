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

		public void Redo()
		{
			// Removes the section both from the configuration and from the tree; the element must
			// be a ConfigurationSection.
			Datas.Configuration.Sections.Remove((section.ConfigurationElement as ConfigurationSection).SectionInformation.Name);
			(section.ParentItem as ElementSection).Items.Remove(section);
		}

		public void Undo()
		{
			ConfigurationSection s = section.ConfigurationElement as ConfigurationSection;
			// Index must still fit in the parent list, or Insert throws.
			Datas.Configuration.Sections.Add(s.SectionInformation.Name, s);
			(section.ParentItem as ElementSection).Items.Insert(index, section);
		}
	}
}

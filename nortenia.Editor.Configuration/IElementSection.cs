/*
 * Contract for a tree node that exposes the ConfigurationElement it edits, its parent, path,
 * level, header, property rows and actions, and that can create child nodes for new elements.
 */
using System.Collections.Generic;
using System.Configuration;
using nortenia.Collections;

namespace nortenia.Configuration
{
	/// <summary>
	/// A node of the configuration tree: a section, a group or an element.
	/// </summary>
	public interface IElementSection
	{
		ConfigurationElement ConfigurationElement { get; }
		IElementSection ParentItem { get; }
		string Path { get; }
		int Level { get; }
		bool CanDel { get; set; }
		IContainerHeader ContextTitle { get; }
		ConfigurationSection Section { get; }
		IEnumerable<IConfigProperty> Children { get; set; }
		TableCollection<IElementAction, string> ButtonActions { get; set; }
		EnumTypeConfiguration HasCollectionType { get; set; }
		string GetElementName { get; }
		bool Contains(ConfigurationElement element);
		/// <summary>
		/// Returns the new child node; ActionsHelper calls it after the element is already in the
		/// collection and records that node.
		/// </summary>
		IElementSection AddConfigurationElement(ConfigurationElement configElement, string name);
	}
}

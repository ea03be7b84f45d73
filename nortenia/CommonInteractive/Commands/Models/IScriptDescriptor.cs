/*
 * Exposes member nodes through Items and through a separate Refresh call that takes no arguments.
 */
using System.Collections.Generic;
using System.Data.Entity;
using nortenia.CommonInteractive.CodeParser;
using System.Collections;

namespace CommonInteractive.Commands.Models
{
	public interface IScriptDescriptor
	{
		IEnumerable<IMemberStructure> Items();

		void Refresh();


	}
}

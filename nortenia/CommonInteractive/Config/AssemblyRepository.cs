/*
 * Collection of assemblies that can be filtered down to those referencing a given assembly.
 */
using System.Collections.Generic;
using System.Reflection;

namespace nortenia.CommonInteractive.Config
{
  public class AssemblyRepository : nortenia.Collections.TableCollection<Assembly, string>
  {
    public nortenia.Collections.TableCollection<Assembly, string> IndexNameAssembly { get; set; }
    public IEnumerable<Assembly> SelectOnlyWithReference(AssemblyName filter, bool strict)
    {
			foreach (var item in this)
			{
				var names = item.GetReferencedAssemblies();
				foreach (var name in names)
				{
					// Strict compares full names, so version, culture and public key must match.
					// Non-strict compares only simple names, so any version counts.
					if ((strict && name.FullName != filter.FullName) || (!strict && name.Name != filter.Name))
						continue;
					yield return item;
				}
			}
		}
	}
}

/*
 * Shared base of the generator contracts: a settable IOutput log and a settable sequence of
 * assemblies.
 */
using System.Collections.Generic;
using System.Reflection;

namespace nortenia.CommonInteractive.Config
{
    public interface IBase
    {
        IOutput Log { get; set; }
        IEnumerable<Assembly> Assemblies { get; set; }
    }
}

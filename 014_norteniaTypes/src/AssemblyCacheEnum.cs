namespace nortenia.Types
{
    using System.Collections.Generic;
    using System.IO;

    /// <summary>
    /// Lists the display names of the global assembly cache, one per call. This is Mono's cache:
    /// lib/mono/gac/Name/Version_Culture_Token/Name.dll, beside the running framework's folder,
    /// plus the framework's own corlib, which Mono keeps outside it.
    /// </summary>
    public class AssemblyCacheEnum
    {
        private readonly IEnumerator<string> names;

        /// <summary>
        /// A null name lists every assembly; otherwise only those with this simple name.
        /// </summary>
        public AssemblyCacheEnum(string name)
        {
            this.names = List(name).GetEnumerator();
        }

        /// <summary>
        /// Returns null after the last assembly.
        /// </summary>
        public string GetNextAssembly()
        {
            return this.names.MoveNext() ? this.names.Current : null;
        }

        private static IEnumerable<string> List(string name)
        {
            var corlib = typeof(object).Assembly;
            if (name == null || name == corlib.GetName().Name)
            {
                yield return corlib.FullName;
            }

            var gac = new DirectoryInfo(Path.Combine(Path.GetDirectoryName(corlib.Location), "..", "gac"));
            if (!gac.Exists)
            {
                yield break;
            }

            foreach (var folder in gac.GetDirectories(name ?? "*"))
            {
                foreach (var version in folder.GetDirectories())
                {
                    var parts = version.Name.Split('_');
                    if (parts.Length == 3 && File.Exists(Path.Combine(version.FullName, folder.Name + ".dll")))
                    {
                        yield return string.Format("{0}, Version={1}, Culture={2}, PublicKeyToken={3}", folder.Name, parts[0], parts[1].Length == 0 ? "neutral" : parts[1], parts[2]);
                    }
                }
            }
        }
    }
}

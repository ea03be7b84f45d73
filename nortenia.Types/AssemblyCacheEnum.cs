namespace nortenia.Types
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Linq;

    /// <summary>
    /// Lists the display names of the global assembly cache, one per call. This is Mono's cache:
    /// lib/mono/gac/Name/Version_Culture_Token/Name.dll, beside the running framework's folder,
    /// plus the framework's own corlib, which Mono keeps outside it; on Windows, the .NET
    /// Framework's caches under %WINDIR%\Microsoft.NET\assembly and %WINDIR%\assembly.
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

            var caches = new List<string> { Path.Combine(Path.GetDirectoryName(corlib.Location), "..", "gac") };
            var windir = Environment.GetEnvironmentVariable("WINDIR");
            if (windir != null)
            {
                caches.AddRange(new[] { "GAC_MSIL", "GAC_32", "GAC_64" }.Select(c => Path.Combine(windir, "Microsoft.NET", "assembly", c)));
                caches.AddRange(new[] { "GAC_MSIL", "GAC_32", "GAC" }.Select(c => Path.Combine(windir, "assembly", c)));
            }

            foreach (var folder in caches.Select(c => new DirectoryInfo(c)).Where(c => c.Exists).SelectMany(c => c.GetDirectories(name ?? "*")))
            {
                foreach (var version in folder.GetDirectories())
                {
                    // The .NET Framework 4 cache names its folders v4.0_Version_Culture_Token.
                    var parts = version.Name.Split('_');
                    if (parts.Length == 4 && parts[0].StartsWith("v"))
                    {
                        parts = parts.Skip(1).ToArray();
                    }

                    if (parts.Length == 3 && File.Exists(Path.Combine(version.FullName, folder.Name + ".dll")))
                    {
                        yield return string.Format("{0}, Version={1}, Culture={2}, PublicKeyToken={3}", folder.Name, parts[0], parts[1].Length == 0 ? "neutral" : parts[1], parts[2]);
                    }
                }
            }
        }
    }
}

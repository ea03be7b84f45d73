/*
 * Tests assembly discovery and type loading. Assemblies emitted into temporary folders are found
 * through search folders, listed, initialized only when chosen, and handed to the runtime when it
 * asks to resolve a name. GAC listing is checked against the real cache and against a fake Windows
 * folder set through WINDIR. A missing indirect reference surfaces as a ListException of
 * FileNotFoundException, and loading an assembly whose references form a cycle must return.
 */
using System;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Reflection.Emit;
using nortenia.Collections;
using nortenia.Helpers;
using nortenia.Types;
using nortenia.Types.LazyLoading;
using Xunit;

namespace NorteniaTypesTests
{
    public class TypesTests
    {
        /// <summary>
        /// A new folder holding, for each name, an assembly Name.dll with a public type Name.Widget.
        /// </summary>
        static DirectoryInfo Folder(params string[] names)
        {
            // A GUID-named folder under the temp path keeps the assemblies of each test apart from
            // the others.
            var dir = System.IO.Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            foreach (var name in names)
            {
                var builder = AppDomain.CurrentDomain.DefineDynamicAssembly(new System.Reflection.AssemblyName(name), AssemblyBuilderAccess.Save, dir.FullName);
                // CreateType completes the type before Save writes Name.dll into the folder given
                // to DefineDynamicAssembly.
                builder.DefineDynamicModule(name, name + ".dll").DefineType(name + ".Widget", TypeAttributes.Public).CreateType();
                builder.Save(name + ".dll");
            }
            return dir;
        }

        [Fact]
        public void TypeIsFoundByNameInASearchFolder()
        {
            new ListeAssemblies();
            // The table keys each search folder by its full path.
            var dirs = new TableCollection<DirectoryInfo, string>(c => c.FullName);
            dirs.Add(Folder("Alpha"));
            var lazy = new LazyLoadingHelper(dirs, null);
            // "Alpha.Widget, Alpha" names both the type and its assembly, and the helper finds
            // Alpha.dll in the search folder.
            Assert.Equal("Alpha.Widget", lazy.GetType("Alpha.Widget, Alpha").FullName);
        }

        [Fact]
        public void GacListingHoldsSystemXml()
        {
            Assert.Contains(new GlobalAssemblyCash().Assemblies(), a => a.Name == "System.Xml");
        }

        [Fact]
        public void GacListingReadsBothWindowsFolderForms()
        {
            var windir = Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N"));
            foreach (var version in new[] { Path.Combine(windir, "Microsoft.NET", "assembly", "GAC_MSIL", "Delta", "v4.0_4.0.0.0__0123456789abcdef"), Path.Combine(windir, "assembly", "GAC", "Delta", "2.0.0.0_de_0123456789abcdef") })
                File.WriteAllText(Path.Combine(System.IO.Directory.CreateDirectory(version).FullName, "Delta.dll"), "");
            var old = Environment.GetEnvironmentVariable("WINDIR");
            Environment.SetEnvironmentVariable("WINDIR", windir);
            try
            {
                var gac = new AssemblyCacheEnum("Delta");
                // Successive calls give the .NET 4 entry, then the older one, then null once both
                // are used.
                Assert.Equal(new[] { "Delta, Version=4.0.0.0, Culture=neutral, PublicKeyToken=0123456789abcdef", "Delta, Version=2.0.0.0, Culture=de, PublicKeyToken=0123456789abcdef", null }, new[] { gac.GetNextAssembly(), gac.GetNextAssembly(), gac.GetNextAssembly() });
            }
            finally
            {
                // Restoring WINDIR lets later tests see the real Windows folder.
                Environment.SetEnvironmentVariable("WINDIR", old);
            }
        }

        [Fact]
        public void FileAssemblyLoadsItsTypes()
        {
            var liste = new ListeAssemblies();
            liste.AddDirectorySearch(Folder("Beta"));
            liste.AddDirectorySearch(Folder("Gamma"));
            var beta = liste.Single(a => a.SingleName == "Beta");
            // Only Beta is marked MustLoad, and after Initialize and LoadTypes, Gamma is still not
            // initialized.
            beta.MustLoad = true;
            liste.Initialize();
            liste.LoadTypes();
            // The others wait until they are chosen, which initializes them and loads their types.
            Assert.False(liste.Single(a => a.SingleName == "Gamma").Initialized);
            // The name built from the file carries a version but no culture or token.
            Assert.Equal("Beta, Version=0.0.0.0", beta.Name);
            Assert.Equal(new[] { "Beta.Widget" }, beta.Select(t => t.FullName));
        }

        [Fact]
        public void ResolverAnswersWithTheWholeName()
        {
            var liste = new ListeAssemblies();
            // Gamma.Extra is added first, so resolving "Gamma" must match the whole simple name
            // and not a prefix.
            liste.AddDirectorySearch(Folder("Gamma.Extra"));
            liste.AddDirectorySearch(Folder("Gamma"));
            var resolver = new ResolveAssembly();
            // While the ResolveWorker is alive, Type.GetType finds Gamma, and the resolver records
            // that request in LastResolve.
            using (new ResolveWorker(resolver))
                Assert.Equal("Gamma.Widget", Type.GetType("Gamma.Widget, Gamma").FullName);
            Assert.Equal("Gamma", resolver.LastResolve.Single().AssemblyName.Split(',')[0]);
        }

        [Fact]
        public void LoadTypesNamesTheMissingNestedReferenceAtEachCall()
        {
            // Upper references Middle, which references Lower; Lower.dll is then removed.
            var dir = System.IO.Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), Guid.NewGuid().ToString("N")));
            string previous = null;
            foreach (var name in new[] { "Lower", "Middle", "Upper" })
            {
                // Each assembly is compiled against the one before it, so Upper.dll references
                // Middle.dll, which references Lower.dll.
                var options = new System.CodeDom.Compiler.CompilerParameters(previous == null ? new string[0] : new[] { Path.Combine(dir.FullName, previous + ".dll") }, Path.Combine(dir.FullName, name + ".dll"));
                new Microsoft.CSharp.CSharpCodeProvider().CompileAssemblyFromSource(options, "namespace " + name + " { public class Widget { public object Make() { return " + (previous == null ? "null" : "new " + previous + ".Widget()") + "; } } }");
                previous = name;
            }
            // Upper itself still loads once Lower.dll is gone; only its indirect reference fails.
            File.Delete(Path.Combine(dir.FullName, "Lower.dll"));
            var liste = new ListeAssemblies();
            liste.AddDirectorySearch(dir);
            var upper = liste.Single(a => a.SingleName == "Upper");
            upper.Initialize();
            // Each call checks the references afresh.
            for (int call = 0; call < 2; call++)
                Assert.Equal(new[] { "Lower, Version=0.0.0.0, Culture=neutral, PublicKeyToken=null" }, Assert.Throws<ListException>(() => upper.LoadTypes()).Select(e => ((FileNotFoundException)e).FileName));
        }

        [Fact]
        public void LoadAssemblyEndsOnCircularReferences()
        {
            // System and System.Configuration reference each other.
            typeof(Uri).Assembly.LoadAssembly();
        }
    }
}

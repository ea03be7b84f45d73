/*
 * Tests ResourceGenerator end to end against a fresh temporary folder: generating resx and C#
 * files for two languages inside a second AppDomain, compiling an assembly whose language classes
 * return the stored values, and refusing to generate when no interface name is set. The
 * constructor creates the folder for each test, and xUnit's call to Dispose deletes it
 * recursively. As a result, files left by one test never reach another test's assertions.
 */
using System;
using System.IO;
using System.Reflection;
using Xunit;

namespace Languages.Tests {
    public class GeneratorTests : IDisposable {
        /// <summary>
        /// A random name under the temp path keeps repeated or parallel runs from sharing a folder.
        /// </summary>
        readonly string folder = Path.Combine(Path.GetTempPath(), Path.GetRandomFileName());

        public GeneratorTests() {
            Directory.CreateDirectory(folder);
        }

        public void Dispose() {
            Directory.Delete(folder, true);
        }

        /// <summary>
        /// Builds one language with a single resource named Greeting. Tests vary only the culture
        /// and the value, so "fr" with "Bonjour" should surface in French.cs and French.resx.
        /// </summary>
        static ResourceLanguage Language(string culture, string value) {
            ResourceLanguage language = new ResourceLanguage();
            language.CultureName = culture;
            language.Resources = new ResourceCollection();
            language.Resources.Add(new Resource { PropertyName = "Greeting", Value = value, Comment = "shown first" });
            return language;
        }

        [Fact]
        public void GeneratesCSharpForTwoLanguagesInItsOwnDomain() {
            ResourceLanguageCollection languages = new ResourceLanguageCollection();
            languages.Add(Language("en", "Hello"));
            languages.Add(Language("fr", "Bonjour"));
            // As MainControl does: the generator runs in a second domain, its arguments copied there.
            AppDomainSetup setup = new AppDomainSetup();
            // The second domain probes the folder of the assembly that holds ResourceGenerator, so
            // it can load that type when asked to create one.
            setup.ApplicationBase = Path.GetDirectoryName(typeof(ResourceGenerator).Assembly.Location);
            AppDomain domain = AppDomain.CreateDomain("Language Resource Generator", null, setup);
            try {
                // The generator is created inside the other domain. The Generate call below then
                // runs there, with its arguments marshalled across.
                ResourceGenerator generator = (ResourceGenerator)domain.CreateInstanceAndUnwrap(
                    typeof(ResourceGenerator).Assembly.FullName, "Languages.ResourceGenerator");
                generator.Generate(folder, new ResourceGeneratorConfig(new ResourceGeneratorSettings()), languages);
            }
            finally {
                // Unloading in finally releases the second domain even when Generate throws.
                AppDomain.Unload(domain);
            }
            // Two languages give one resx and one class each, named by the culture's English name,
            // plus the shared ILanguage.cs and Current.cs: six files in all.
            foreach(string file in new[] { "English.resx", "French.resx", "English.cs", "French.cs", "ILanguage.cs", "Current.cs" })
                Assert.True(File.Exists(Path.Combine(folder, file)), file);
            string french = File.ReadAllText(Path.Combine(folder, "French.cs"));
            Assert.Contains("class French : ILanguage", french);
            Assert.Contains("string Greeting", french);
            Assert.Contains("Bonjour", File.ReadAllText(Path.Combine(folder, "French.resx")));
        }

        [Fact]
        public void CompilesAnAssemblyThatReadsEveryLanguage() {
            // Compile with FileName Shop.dll has the generator build that assembly into the
            // folder. NameSpace Shop places the classes at Shop.English and Shop.French, which are
            // read back by reflection below.
            ResourceGeneratorSettings settings = new ResourceGeneratorSettings();
            settings.NameSpace = "Shop";
            settings.FileName = "Shop.dll";
            settings.Compile = true;
            ResourceLanguageCollection languages = new ResourceLanguageCollection();
            languages.Add(Language("en", "Hello"));
            languages.Add(Language("fr", "Bonjour"));
            new ResourceGenerator().Generate(folder, new ResourceGeneratorConfig(settings), languages);
            Assembly assembly = Assembly.LoadFrom(Path.Combine(folder, "Shop.dll"));
            // Each pair holds a full type name and the value its Greeting property must return.
            foreach(string[] text in new[] { new[] { "Shop.English", "Hello" }, new[] { "Shop.French", "Bonjour" } }) {
                object language = assembly.CreateInstance(text[0]);
                Assert.Equal(text[1], language.GetType().GetProperty("Greeting").GetValue(language));
            }
        }

        [Fact]
        public void RefusesCodeWithoutAnInterface() {
            ResourceGeneratorSettings settings = new ResourceGeneratorSettings();
            // With Interface null, Generate is expected to throw ArgumentNullException before
            // writing anything, which the empty-folder check confirms.
            settings.Interface = null;
            ResourceLanguageCollection languages = new ResourceLanguageCollection();
            languages.Add(Language("en", "Hello"));
            Assert.Throws<ArgumentNullException>(() =>
                new ResourceGenerator().Generate(folder, new ResourceGeneratorConfig(settings), languages));
            Assert.Empty(Directory.GetFiles(folder));
        }
    }
}

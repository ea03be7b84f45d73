/*
 * Checks two configuration editor helpers. TypeContraint decides whether a type can satisfy a
 * base-type or generic-parameter constraint and describes that constraint. TemplateAttributeXml
 * reads and rewrites one attribute of a configuration section through its SectionInformation. The
 * last test writes a temporary config file and deletes it in finally.
 */
using System.Configuration;
using nortenia.Editor.Configuration.formWpf;
using Xunit;

namespace nortenia.Tests
{
    public interface IFoo { }

    public class Foo { }

    /// <summary>
    /// T has both a class and an interface constraint, so the description has to list both,
    /// comma-separated.
    /// </summary>
    public class FooHolder<T> where T : Foo, IFoo { }

    public class EditorTests
    {
        [Fact]
        public void TypeContraintOffersOnlyTypesThatCanBeCreated()
        {
            // ConfigurationSection matches its own constraint but is abstract, so it is rejected
            // while the concrete AppSettingsSection passes. int passes IComparable<int> by
            // implementing it.
            var contraint = new TypeContraint(typeof(ConfigurationSection));
            Assert.False(contraint.IsValid(typeof(ConfigurationSection)));
            Assert.True(contraint.IsValid(typeof(AppSettingsSection)));
            Assert.True(new TypeContraint(typeof(System.IComparable<int>)).IsValid(typeof(int)));
        }

        [Fact]
        public void TypeContraintDescribesWhatItChecks()
        {
            Assert.Equal(" must be of type ConfigurationSection", new TypeContraint(typeof(ConfigurationSection)).Description);
            // For a generic parameter the description starts with the parameter's name. A plain
            // type has no name there, so its text starts with the space before "must".
            Assert.Equal("T must be of type Foo, IFoo", new TypeContraint(typeof(FooHolder<>).GetGenericArguments()[0]).Description);
        }

        [Fact]
        public void AttributeTemplateWritesAndClearsItsAttribute()
        {
            string file = System.IO.Path.GetTempFileName();
            try
            {
                System.IO.File.WriteAllText(file, "<configuration><appSettings file=\"a.config\"><add key=\"k\" value=\"v\" /></appSettings></configuration>");
                var map = new ExeConfigurationFileMap { ExeConfigFilename = file };
                var configuration = ConfigurationManager.OpenMappedExeConfiguration(map, ConfigurationUserLevel.None);
                // The template is bound to the "file" attribute of appSettings. Assigning null
                // removes the value, so it reads back as null.
                var template = new nortenia.Editor.Configuration.Data.TemplateAttributeXml(configuration.AppSettings.SectionInformation, "file");
                Assert.Equal("a.config", template.Value);
                template.Value = "b.config";
                Assert.Equal("b.config", template.Value);
                template.Value = null;
                Assert.Null(template.Value);
            }
            finally
            {
                System.IO.File.Delete(file);
            }
        }
    }
}

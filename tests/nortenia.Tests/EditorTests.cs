using System.Configuration;
using nortenia.Editor.Configuration.formWpf;
using Xunit;

namespace nortenia.Tests
{
    public interface IFoo { }

    public class Foo { }

    public class FooHolder<T> where T : Foo, IFoo { }

    public class EditorTests
    {
        [Fact]
        public void TypeContraintOffersOnlyTypesThatCanBeCreated()
        {
            var contraint = new TypeContraint(typeof(ConfigurationSection));
            Assert.False(contraint.IsValid(typeof(ConfigurationSection)));
            Assert.True(contraint.IsValid(typeof(AppSettingsSection)));
        }

        [Fact]
        public void TypeContraintDescribesWhatItChecks()
        {
            Assert.Equal(" must be of type ConfigurationSection", new TypeContraint(typeof(ConfigurationSection)).Description);
            Assert.Equal("T must be of type Foo, IFoo", new TypeContraint(typeof(FooHolder<>).GetGenericArguments()[0]).Description);
        }
    }
}

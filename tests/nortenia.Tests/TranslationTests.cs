/*
 * Exercises translation lookups. A lookup falls back to the key or to a configured default,
 * placeholders are filled from the properties of an anonymous object, and a missing key can raise
 * an exception. It also checks which culture is used when none is given and where the default
 * section name comes from. The last test reaches internal cache tables by reflection and races two
 * first writes of one entry to check which value is kept.
 */
using System;
using System.Collections;
using System.Globalization;
using System.Reflection;
using System.Threading;
using nortenia.Configuration;
using nortenia.Configuration.Globalization;
using nortenia.Exceptions;
using nortenia.Translate.Globalization;
using Xunit;

namespace nortenia.Tests
{
    // The provider, DefaultValue and modes come from the nortenia.translate section of App.config.
    public class TranslationTests
    {
        [Fact]
        public void ServiceGetsKeyOrDefaultAsTheModeSaysAndFillsPlaceholders()
        {
            // With no provider passed, Get returns the key itself and replaces {Name} and {Age}
            // with the matching property values.
            var service = new TranslationService { DefaultContext = new ContextTranslation() };
            Assert.Equal("hello", service.Get("hello"));
            Assert.Equal("Hi Ann, 3", service.Get("Hi {Name}, {Age}", new { Name = "Ann", Age = 3 }));

            // The provider type comes from the section. Switching to ReplaceDefaultValueAndTrace
            // makes a miss return DefaultValue, "(none)", instead of the key.
            var provider = Translation.Provider<MockTranslateProvider>();
            provider.DebugTranslation = EnumDebugTranslation.ReplaceDefaultValueAndTrace;
            service = new TranslationService(provider) { DefaultContext = new ContextTranslation() };
            Assert.Equal("(none)", service.Get("hello"));
        }

        // Like SqlTranslationProvider, it hands every miss to the debug strategy.
        class NothingFound : TranslationProvider
        {
            /// <summary>
            /// Passing null as the found value makes every lookup a miss, so the result depends
            /// only on DebugTranslation.
            /// </summary>
            public override string Get(ContextTranslation context) { return StrategyDebug(context, null); }
            public override void Set(ContextTranslation context, string value) { }
            public override void Close(bool save) { }
        }

        [Fact]
        public void ProviderTakesTypeAndModesFromSection()
        {
            var provider = Translation.Provider<ITranslationProvider>();
            var mock = Assert.IsType<MockTranslateProvider>(provider);
            Assert.Equal(EnumCacheTranslation.Culture, mock.Cache);
            Assert.Equal(EnumDebugTranslation.ReturnKeyAndTrace, mock.DebugTranslation);
            Assert.Equal("(none)", mock.DefaultValue);
        }

        [Fact]
        public void MissingKeyThrowsOrTracesAsTheDebugModeSays()
        {
            // DebugTranslation keeps its initial value here, and the next line shows that this
            // mode throws MissingTranslationException naming the context and key.
            var provider = new NothingFound { DefaultContext = new ContextTranslation(), DefaultValue = "(none)" };
            var ex = Assert.Throws<MissingTranslationException>(() => provider.Get("Nav", "home"));
            Assert.Equal("Missing configuration for context = Nav key = home", ex.Message);
            Assert.Equal("MissingTranslation", ex.CategoryName);

            provider.DebugTranslation = EnumDebugTranslation.ReplaceDefaultValueAndTrace;
            Assert.Equal("(none)", provider.Get("home"));
            provider.DebugTranslation = EnumDebugTranslation.ReturnKeyAndTrace;
            Assert.Equal("home", provider.Get("home"));
        }

        [Fact]
        public void OverloadsWithoutCultureFormatWithTheCurrentCulture()
        {
            // The context culture is invariant, yet both overloads format 1.5 as "1,5". So
            // overloads without a culture argument use the thread culture, fr-FR, not the culture
            // of the context.
            var provider = new MockTranslateProvider { DefaultContext = new ContextTranslation { Culture = CultureInfo.InvariantCulture } };
            provider.DebugTranslation = EnumDebugTranslation.ReturnKeyAndTrace;
            var culture = Thread.CurrentThread.CurrentCulture;
            Thread.CurrentThread.CurrentCulture = new CultureInfo("fr-FR");
            try
            {
                Assert.Equal("1,5", provider.Get("{X}", new { X = 1.5 }));
                Assert.Equal("1,5", provider.Get("Nav", "{X}", new { X = 1.5 }));
            }
            finally { Thread.CurrentThread.CurrentCulture = culture; }
        }

        [Fact]
        public void DefaultSectionNameComesFromTheAttribute()
        {
            Assert.Equal("nortenia.translate", ToolkitConfigurationSection.GetDefaultNameSection<ProviderGlobalizationSection>());
            // ToolkitConfigurationSection itself carries no name and yields an empty string.
            Assert.Equal("", ToolkitConfigurationSection.GetDefaultNameSection<ToolkitConfigurationSection>());
        }

        // A cache level of SqlTranslationProvider (internal), and its Set called with the given arguments.
        static Hashtable Cache(string name)
        {
            // Passing true lets Activator call a non-public parameterless constructor of the
            // internal type, which is found by its full name in the assembly of
            // TranslationService.
            return (Hashtable)Activator.CreateInstance(typeof(TranslationService).Assembly.GetType("nortenia.Translate." + name), true);
        }

        static Action<string> Setter(Hashtable cache, params string[] before)
        {
            // Set is looked up by exact signature: one string for each fixed argument plus one for
            // the value. For example, three fixed arguments select Set(string, string, string,
            // string).
            var types = new Type[before.Length + 1];
            for (int i = 0; i < types.Length; i++)
                types[i] = typeof(string);
            var set = cache.GetType().GetMethod("Set", BindingFlags.Public | BindingFlags.NonPublic | BindingFlags.Instance, null, types, null);
            return value =>
            {
                // The array is built afresh on each call, fixed arguments first and the value
                // last, because Invoke takes all arguments in one array.
                var args = new object[types.Length];
                before.CopyTo(args, 0);
                args[before.Length] = value;
                set.Invoke(cache, args);
            };
        }

        // A second thread finds the entry missing and waits for the lock, while the lock's holder
        // stores the same entry first; the second thread then stores its own value.
        static Exception SetLateWhileFirstSetIsStored(Hashtable cache, Action<string> set)
        {
            Exception error = null;
            // An exception on the late thread would not reach the test, so it is captured and
            // returned instead.
            var late = new Thread(() => { try { set("late"); } catch (Exception ex) { error = ex; } });
            lock (cache.SyncRoot)
            {
                late.Start();
                // The loop polls until the late thread is blocked in WaitSleepJoin, so its Set has
                // already started before the first value is stored. The set("first") call below
                // re-enters SyncRoot on the thread that already holds it, which Monitor allows.
                while ((late.ThreadState & ThreadState.WaitSleepJoin) == 0)
                    Thread.Sleep(10);
                set("first");
            }
            // Join waits until the late Set has run after the lock is released, so both values are
            // stored before the caller reads the cache.
            late.Join();
            return error;
        }

        [Fact]
        public void ConcurrentFirstSetsOfOneEntryKeepTheLaterValue()
        {
            // CultureList nests culture, context and key tables, ContextList nests context and key
            // tables, and Context holds keys directly. Each lookup below casts level by level down
            // to the stored string.
            var cultures = Cache("CultureList");
            Assert.Null(SetLateWhileFirstSetIsStored(cultures, Setter(cultures, "fr", "Nav", "home")));
            Assert.Equal("late", ((Hashtable)((Hashtable)cultures["fr"])["Nav"])["home"]);

            var contexts = Cache("ContextList");
            Assert.Null(SetLateWhileFirstSetIsStored(contexts, Setter(contexts, "Nav", "home")));
            Assert.Equal("late", ((Hashtable)contexts["Nav"])["home"]);

            var keys = Cache("Context");
            Assert.Null(SetLateWhileFirstSetIsStored(keys, Setter(keys, "home")));
            Assert.Equal("late", keys["home"]);
        }
    }
}

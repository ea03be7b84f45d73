/*
 * Tests ResourceTranslator. Two asynchronous requests complete in call order and write their
 * values into the TranslationResource passed as user state. A cancelled completion is still
 * reported and leaves the value alone. A null app id sends nothing and supports no languages.
 */
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Reflection;
using Xunit;

namespace Languages.Tests {
    public class TranslatorTests {
        [Fact]
        public void TranslatesTwoRowsIntoTheirResources() {
            ResourceTranslator translator = new ResourceTranslator("app-id");
            List<TranslationResource> done = new List<TranslationResource>();
            translator.ResourceTranslateCompleted += (sender, e) => done.Add(e.Resource);
            CultureInfo en = new CultureInfo("en"), de = new CultureInfo("de");
            // German must be among the supported languages before anything is translated into it.
            Assert.Contains(de, translator.SupportedLanguages);
            TranslationResource first = new TranslationResource { Index = 0, EnglishName = de.EnglishName, PropertyName = "Yes" };
            TranslationResource second = new TranslationResource { Index = 1, EnglishName = de.EnglishName, PropertyName = "No" };
            translator.TranslateAsync("Yes", en, de, first);
            translator.TranslateAsync("No", en, de, second);
            // No waiting is needed: both completions are expected to have been raised, in call
            // order, by the time the second TranslateAsync returns.
            Assert.Equal(new[] { first, second }, done);
            Assert.Contains("Yes", first.Value);
            Assert.Contains("No", second.Value);
        }

        [Fact]
        public void ACancelledTranslationStillCompletes() {
            ResourceTranslator translator = new ResourceTranslator("app-id");
            List<ResourceTranslateCompletedEventArgs> done = new List<ResourceTranslateCompletedEventArgs>();
            translator.ResourceTranslateCompleted += (sender, e) => done.Add(e);
            TranslationResource resource = new TranslationResource { Index = 0, EnglishName = "German", PropertyName = "Yes", Value = "Ja" };
            // Uses the internal constructor to build completion args with no result, no error,
            // Cancelled true and the resource as user state. These are then handed to the private
            // handler, as a completing call would.
            object cancelled = Activator.CreateInstance(typeof(TranslatorService.TranslateCompletedEventArgs),
                BindingFlags.Instance | BindingFlags.NonPublic, null, new object[] { null, null, true, resource }, null);
            typeof(ResourceTranslator).GetMethod("client_TranslateCompleted", BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(translator, new object[] { null, cancelled });
            Assert.True(Assert.Single(done).Cancelled);
            // The resource keeps its earlier "Ja". Reading Result on cancelled args would throw.
            Assert.Equal("Ja", resource.Value);
        }

        [Fact]
        public void WithoutAnAppIdNothingIsSentOrSupported() {
            // With a null app id, no request should go out and no completion event should fire.
            ResourceTranslator translator = new ResourceTranslator(null);
            bool completed = false;
            translator.ResourceTranslateCompleted += (sender, e) => completed = true;
            translator.TranslateAsync("Yes", new CultureInfo("en"), new CultureInfo("de"), new TranslationResource { EnglishName = "German" });
            Assert.False(completed);
            Assert.Empty(translator.SupportedLanguages);
        }
    }
}

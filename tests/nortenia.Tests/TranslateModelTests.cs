/*
 * Loads the conceptual, storage and mapping models embedded in the assembly of TranslateEntities
 * into an EF6 MetadataWorkspace. It then checks that the entity type, the complex result type and
 * the function imports match the generated classes.
 */
using System.Data.Entity.Core.Metadata.Edm;
using System.Linq;
using nortenia.Translate;
using Xunit;

namespace nortenia.Tests
{
    public class TranslateModelTests
    {
        // Mono's System.Data.Entity ships without the EDM schemas it validates with, so the model is
        // read by EF6's MetadataWorkspace, which maps it onto the classes by name and member type.
        [Fact]
        public void EmbeddedModelMatchesTheGeneratedClasses()
        {
            var assembly = typeof(TranslateEntities).Assembly;
            var workspace = new MetadataWorkspace(new[] { "res://*/datas.csdl", "res://*/datas.ssdl", "res://*/datas.msl" }, new[] { assembly });
            workspace.LoadFromAssembly(assembly);

            var entity = workspace.GetItem<EntityType>("TranslateModel.TranslationValues", DataSpace.CSpace);
            var result = workspace.GetItem<ComplexType>("TranslateModel.TranslateGet_Result", DataSpace.CSpace);
            Assert.Equal(typeof(TranslationValues).FullName, workspace.GetObjectSpaceType(entity).FullName);
            Assert.Equal(typeof(TranslateGet_Result).FullName, workspace.GetObjectSpaceType(result).FullName);

            var imports = workspace.GetEntityContainer("TranslateEntities", DataSpace.CSpace).FunctionImports;
            // Parameters are compared in the order the model stores them, so reordering the
            // parameters of TranslateSet in the model fails this check.
            Assert.Equal(new[] { "Clef", "Context", "Culture", "Value" }, imports.Single(f => f.Name == "TranslateSet").Parameters.Select(p => p.Name));
            // Names are sorted before they are compared, so only the set of five imports matters
            // and not the order they are declared in.
            Assert.Equal(new[] { "TranslateGet", "TranslateGetContext", "TranslateGetContextCulture", "TranslateGetCulture", "TranslateSet" },
                imports.Select(f => f.Name).OrderBy(n => n));
        }
    }
}

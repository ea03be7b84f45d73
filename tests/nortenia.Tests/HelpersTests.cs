/*
 * Covers helpers in nortenia.Helpers and nearby namespaces. They read properties by name,
 * serialize to JSON and XML, repair XML, check mail and URL text, and build and render trees. They
 * also match types with Is, reach non-public members, convert types and wrap objects in bags and
 * facades. Several helpers exist in two namespaces, and the tests run the same inputs through both
 * versions and expect equal results. The file-based test uses a temporary path deleted in finally.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.Globalization;
using System.IO;
using System.Linq;
using System.Reflection;
using System.Xml.Linq;
using nortenia.Cast;
using nortenia.Helpers;
using nortenia.Helpers.TypeConverters;
using nortenia.Xml;
using Xunit;
using Boxs = nortenia.Editor.Configuration.Templates.Boxs;

namespace nortenia.Tests
{
    public class Person
    {
        public string Name { get; set; }
        public int Age { get; set; }
    }

    /// <summary>
    /// Vault gives the reflection helpers their targets: a protected property, Twice overloads that
    /// differ only by parameter type, and Count overloads with one and zero parameters. SubVault
    /// inherits Secret, so the lookup must find a property declared on a base class.
    /// </summary>
    public class Vault
    {
        protected string Secret { get; set; }
        private string Twice(string value) { return value + value; }
        private string Twice(int value) { return (value * 2).ToString(); }
        private int Count(int value) { return value; }
        private int Count() { return -1; }
    }

    public class SubVault : Vault { }

    public class HelpersTests
    {
        [Fact]
        public void DynamicHelperReadsPropertiesByName()
        {
            var person = new Person { Name = "Ann" };
            PropertyInfo prop = null;

            // Property throws on an unknown name unless a fallback is passed. PropertyTryGet then
            // yields "". The ref overload finds Name from "name", so that lookup ignores case.
            Assert.Equal("Ann", person.Property("Name"));
            Assert.Throws<Exception>(() => person.Property("Nope"));
            Assert.Equal("none", person.Property("Nope", "none"));
            Assert.Equal("", person.PropertyTryGet("Nope"));
            Assert.True(person.PropertyTryGet("name", ref prop));
            Assert.Equal("Name", prop.Name);
        }

        [Fact]
        public void JsonRoundTrips()
        {
            var back = new Person { Name = "Ann", Age = 3 }.SerializeJSon().UNSerializeJson<Person>();
            Assert.Equal("Ann", back.Name);
            Assert.Equal(3, back.Age);
        }

        [Fact]
        public void XmlSavesAndLoadsAnObject()
        {
            string file = Path.GetTempFileName();
            try
            {
                Assert.True(new Person { Name = "Ann", Age = 3 }.SaveXml(file));
                var back = new Person().LoadXml(file);
                Assert.Equal("Ann", back.Name);
                Assert.Equal(3, back.Age);
            }
            finally { File.Delete(file); }
        }

        [Fact]
        public void SerializeXmlEndsWithTheRootElement()
        {
            // The comparison is ordinal, so the serialized text must end exactly with the root's
            // closing tag.
            Assert.EndsWith("</Person>", new Person { Name = "Ann" }.SerializeXml(), StringComparison.Ordinal);
        }

        [Fact]
        public void ConvertXmlRepairsUnclosedElements()
        {
            XElement node;
            // In "<a><b></a>", b is never closed; it is closed for the parse and ends up as a's
            // only child. Text with no element gives false.
            Assert.True(XmlHelper.ConvertXml("<a><b></a>", out node));
            Assert.Equal("b", node.Elements().Single().Name.LocalName);
            Assert.False(XmlHelper.ConvertXml("no xml", out node));
            // Names with hyphens and dots, and a closing tag with a space after "</".
            Assert.True(XmlHelper.ConvertXml("<my-list><my.item></my-list>", out node));
            Assert.Equal("my.item", node.Elements().Single().Name.LocalName);
            // An XML declaration before the root is accepted. The "</ c>" form comes out as an
            // element c under b rather than as a closing tag.
            Assert.True(XmlHelper.ConvertXml("<?xml version=\"1.0\"?><a><b></ c></b></a>", out node));
            Assert.Equal("c", node.Elements().Single().Elements().Single().Name.LocalName);
        }

        [Fact]
        public void RegularHelperChecksMailAddressesAndUrls()
        {
            Assert.True("ann@example.com".IsEmail());
            Assert.False("ann.example.com".IsEmail());
            Assert.True("ftp://example.com/a".IsUrl());
            Assert.False("example.com/a".IsUrl());
            Assert.True("https://example.com/a".IsHttp());
            Assert.False("ftp://example.com/a".IsHttp());
            // null and "" make all three checks return false rather than throw.
            foreach (var text in new[] { null, "" })
                Assert.False(text.IsEmail() || text.IsUrl() || text.IsHttp());
        }

        [Fact]
        public void TreeRendersThroughMaskAndParameters()
        {
            var people = new[] { new Person { Name = "Ann", Age = 1 }, new Person { Name = "Bob", Age = 2 }, new Person { Name = "Cy", Age = 3 } };
            // Ann (Age 1) maps to 0, the root key passed to Create, while Bob and Cy map to 1,
            // Ann's key, so Ann has two children. The mask receives each item with its children
            // already rendered as one string.
            Func<Person, int> parent = p => p.Age == 1 ? 0 : 1;
            var tree = Tree<Person, int>.Create(people, p => p.Age, parent, 0);
            Assert.Equal("Ann(Bob()Cy())", tree.ToString(a => a.Item.Name + "(" + a.Children + ")"));
            var other = nortenia.Helpers.Trees.Tree<Person, int>.Create(people, p => p.Age, parent, 0);
            Assert.Equal("Ann(Bob()Cy())", other.ToString(a => a.Item.Name + "(" + a.Children + ")"));

            var nodes = new List<Node<Person, int>>();
            // Every node holds the same list, so it can find its parent by key. The anonymous
            // object's Start property is read as Parameters["Start"]. Ann prints 0 + 1 = 1 and her
            // children print 1 + 1 = 2.
            nodes.AddRange(people.Select(p => new Node<Person, int>(nodes, p, p.Age, parent(p), p.Name)));
            Assert.Equal("<Ann>1<Bob>2</Bob><Cy>2</Cy></Ann>", nodes[0].ToString(
                a => "<" + a.Node.Libelle + ">" + (a.Level + (int)a.Parameters["Start"]) + a.Children + "</" + a.Node.Libelle + ">",
                new { Start = 1 }));
        }

        [Fact]
        public void IsMatchesValueTypesAndEnumsByIdentity()
        {
            Assert.True(typeof(int).Is(typeof(int)));
            Assert.True(typeof(DayOfWeek).Is(typeof(DayOfWeek)));
            // Value types match only themselves; int is not treated as long.
            Assert.False(typeof(int).Is(typeof(long)));
        }

        [Fact]
        public void IsMatchesAnInterfaceToItself()
        {
            Assert.True(typeof(IDisposable).Is(typeof(IDisposable)));
        }

        [Fact]
        public void AccessPrivatePropertyHelperReachesNonPublicMembers()
        {
            var vault = new SubVault();
            AccessPrivatePropertyHelper.WriteProperty("Secret", vault, "s3");
            Assert.Equal("s3", AccessPrivatePropertyHelper.ReadProperty("Secret", vault));

            var twice = AccessPrivatePropertyHelper.GetMethod(new Vault(), "Twice");
            // The anonymous object's property names and types are matched to parameter names and
            // types, so { value = string } keeps only Twice(string).
            Assert.Single(twice.Where(new { value = typeof(string) }));
            Assert.Equal("abab", AccessPrivatePropertyHelper.Invoke<string>(new Vault(), "Twice", new { value = "ab" }));
        }

        [Fact]
        public void AccessPrivatePropertyHelperInvokesTheOverloadMatchingNameAndType()
        {
            // The overload is chosen from the runtime type of the argument: an int 5 picks
            // Twice(int) and returns "10". The non-generic forms are only called, to show they
            // find the same overload without throwing.
            Assert.Equal("10", AccessPrivatePropertyHelper.Invoke<string>(new Vault(), "Twice", new { value = 5 }));
            AccessPrivatePropertyHelper.Invoke(new Vault(), "Twice", new { value = 5 });
            Assert.Equal("10", Boxs.AccessPrivateProperties.Invoke<string>(new Vault(), "Twice", new { value = 5 }));
            Boxs.AccessPrivateProperties.Invoke(new Vault(), "Twice", new { value = 5 });
        }

        [Fact]
        public void AccessPrivatePropertyHelperWhereWithNoTypesYieldsEachParameterlessMethodOnce()
        {
            var count = AccessPrivatePropertyHelper.GetMethod(new Vault(), "Count");
            // An empty object, or no argument at all, selects only the parameterless Count, not
            // Count(int).
            Assert.Empty(Assert.Single(count.Where(new { })).GetParameters());
            Assert.Empty(Assert.Single(count.Where()).GetParameters());
            Assert.Empty(Assert.Single(Boxs.AccessPrivateProperties.Where(count, new { })).GetParameters());
        }

        [Fact]
        public void AccessPrivatePropertyHelperInvokesAnEmptyParameterObjectOnAParameterlessMethod()
        {
            // An empty parameter object invokes the parameterless Count, which returns -1.
            Assert.Equal(-1, AccessPrivatePropertyHelper.Invoke<int>(new Vault(), "Count", new { }));
            AccessPrivatePropertyHelper.Invoke(new Vault(), "Count", new { });
            Assert.Equal(-1, Boxs.AccessPrivateProperties.Invoke<int>(new Vault(), "Count", new { }));
            Boxs.AccessPrivateProperties.Invoke(new Vault(), "Count", new { });
        }

        [Fact]
        public void AccessPrivatePropertyHelperReadsAPropertyOfTheObjectsOwnClass()
        {
            var vault = new Vault();
            AccessPrivatePropertyHelper.WriteProperty("Secret", vault, "s1");
            Assert.Equal("s1", AccessPrivatePropertyHelper.ReadProperty("Secret", vault));
            Boxs.AccessPrivateProperties.WriteProperty("Secret", vault, "s2");
            Assert.Equal("s2", Boxs.AccessPrivateProperties.ReadProperty("Secret", vault));
        }

        [Fact]
        public void EnumerableTypeConvertersJoinItems()
        {
            var items = new object[] { 1, null, new[] { 2, 3 } };
            // Items are joined with commas, null is written as "(null)", and a nested enumerable
            // is rendered the same way inside parentheses.
            Assert.Equal("1,(null),(2,3)", new nortenia.TypeConverters.EnumerableTypeConverter().ConvertToString(items));
            Assert.Equal("1,(null),(2,3)", new EnumerableTypeConverter().ConvertToString(items));
        }

        // Upper-cases, so the result shows whether its ConvertTo ran.
        class Upper : nortenia.TypeConverters.AutoDetectTypeConverter<string, string>
        {
            /// <summary>
            /// Casts the value to string, so this converter only handles string input.
            /// </summary>
            public override object ConvertTo(ITypeDescriptorContext context, CultureInfo culture, object value, Type destinationType)
            {
                return ((string)value).ToUpper();
            }
        }

        [Fact]
        public void AutoDetectTypeConverterConvertsThroughTypeConverter()
        {
            // ConvertToString goes through the overridden ConvertTo, which the upper-case result
            // shows.
            Assert.Equal("AB", new Upper().ConvertToString("ab"));
        }

        [Fact]
        public void SelectTypeConverterFindsConverterByItsTypePair()
        {
            var select = new SelectTypeConverter();
            // The converter is registered under its own string/DateTime pair.
            select.AddConverter<CastStringDateTime>();

            Assert.IsType<CastStringDateTime>(select.GetConverter<string, DateTime>());
            Assert.IsType<CastStringDateTime>(select.GetConverter(typeof(string), typeof(DateTime)));
            // Registering the same pair twice throws, and the reversed pair is not found, so
            // lookups depend on direction.
            Assert.Throws<Exception>(() => select.AddConverter<CastStringDateTime>());
            Assert.Throws<KeyNotFoundException>(() => select.GetConverter<DateTime, string>());
        }

        [Fact]
        public void MockReadsAndWritesThroughItsBag()
        {
            // Bag keeps one value per property expression. A fresh selector for the same property
            // reaches the value stored earlier, and an unset int reads as 0.
            var bag = new Bag<Person>();
            var name = bag.Item(p => p.Name);
            name.Value = "Ann";
            Assert.Equal("Ann", bag.Item(p => p.Name).Value);
            Assert.Equal(0, bag.Item(p => p.Age).Value);

            var other = new TreeSelectors.Bag<Person>();
            other.Item(p => p.Age).Value = 3;
            Assert.Equal(3, other.Item(p => p.Age).Value);
        }

        [Fact]
        public void FacadReadsPropertiesAndNamesTheMissingOne()
        {
            var person = new Person { Name = "Ann", Age = 3 };
            // Property1 and Property2 map in order to the named properties. Writes go through to
            // the wrapped object, so Age changes on the person itself.
            var facad = new Facad(person, "Name", "Age");
            Assert.Equal("Ann", facad.Property1);
            facad.Property2 = 4;
            Assert.Equal(4, person.Age);

            // Implicit conversions go both ways, and converting back returns the same wrapped
            // instance.
            Facad<Person> typed = person;
            Assert.Equal("Ann", typed.Property1);
            Assert.Same(person, (Person)typed);

            // A missing name throws, with the same message whether it is the second or the third
            // name.
            var ex = Assert.Throws<Exception>(() => new Facad(person, "Name", "Nope"));
            Assert.StartsWith("The property Nope not found in the object", ex.Message);
            ex = Assert.Throws<Exception>(() => new Facad(person, "Name", "Age", "Nope"));
            Assert.StartsWith("The property Nope not found in the object", ex.Message);
        }

        [Fact]
        public void IsMatchesAClosedGenericInterfaceThatTheTypeImplements()
        {
            // A closed generic interface matches only when its type argument matches too.
            Assert.True(typeof(List<int>).Is(typeof(IList<int>)));
            Assert.False(typeof(List<int>).Is(typeof(IList<string>)));
        }

        [Fact]
        public void TreeMaskAndRunReadTheLevelOfEachItem()
        {
            var people = new[] { new Person { Name = "Ann", Age = 1 }, new Person { Name = "Bob", Age = 2 } };
            // Age - 1 makes Ann (1) a child of the root key 0 and Bob (2) a child of Ann. Levels
            // start at 1 below the root. Run visits Bob before Ann, so children come before their
            // parent.
            var tree = Tree<Person, int>.Create(people, p => p.Age, p => p.Age - 1, 0);
            Assert.Equal("Ann1(Bob2())", tree.ToString(a => a.Item.Name + a.Level + "(" + a.Children + ")"));
            var levels = new List<string>();
            tree.Run(a => levels.Add(a.Item.Name + a.Level));
            Assert.Equal(new[] { "Bob2", "Ann1" }, levels);
            var other = nortenia.Helpers.Trees.Tree<Person, int>.Create(people, p => p.Age, p => p.Age - 1, 0);
            Assert.Equal("Ann1(Bob2())", other.ToString(a => a.Item.Name + a.Level + "(" + a.Children + ")"));
            levels.Clear();
            other.Run(a => levels.Add(a.Item.Name + a.Level));
            Assert.Equal(new[] { "Bob2", "Ann1" }, levels);
        }
    }
}

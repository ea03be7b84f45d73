/*
 * Checks nortenia.Mapping. Map subclasses expose typed properties stored under string keys through
 * Get, Set and GetMap, and CollectionMap holds child maps under keys. Tests serialize a map, parse
 * it back with Map.Parse and compare the values. They also check how Create, Remove, indexer
 * assignment and Clear act on Count, DefaultKey and DefaultValue.
 */
using System.Collections.Generic;
using nortenia.Mapping;
using Xunit;

namespace nortenia.Tests
{
    /// <summary>
    /// The attribute gives the element name and, for this root, a namespace; ColorsMap carries no
    /// attribute.
    /// </summary>
    [Map("settings", "urn:settings")]
    public class SettingsMap : Map
    {
        public string Title { get { return Get<string>("title"); } set { Set(value, "title"); } }
        public int Size { get { return Get<int>("size"); } set { Set(value, "size"); } }
        /// <summary>
        /// Values set through map.Window survive the round trip, so GetMap hands back a child kept
        /// in the map rather than a throwaway copy.
        /// </summary>
        public WindowMap Window { get { return GetMap<WindowMap>("window"); } }
        public ColorsMap Colors { get { return GetMap<ColorsMap>("colors"); } }
    }

    [Map("window")]
    public class WindowMap : Map
    {
        public int Width { get { return Get<int>("width"); } set { Set(value, "width"); } }
    }

    [Map("color")]
    public class ColorMap : Map
    {
        public string Hex { get { return Get<string>("hex"); } set { Set(value, "hex"); } }
    }

    public class ColorsMap : CollectionMap<ColorMap> { }

    [Map("layout")]
    public class LayoutMap : Map
    {
        /// <summary>
        /// The same child lookups as SettingsMap, reached through methods instead of properties.
        /// </summary>
        public WindowMap GetWindow() { return GetMap<WindowMap>("window"); }
        public ColorsMap GetColors() { return GetMap<ColorsMap>("colors"); }
    }

    public class MappingTests
    {
        [Fact]
        public void MapWithChildAndCollectionRoundTrips()
        {
            var map = new SettingsMap { Title = "main", Size = 3 };
            map.Window.Width = 640;
            // Create adds an item under its key and returns it, so the returned ColorMap can be
            // filled in place.
            map.Colors.Create("red").Hex = "#f00";
            map.Colors.Create("blue").Hex = "#00f";

            var back = Map.Parse<SettingsMap>(map.Serialize());

            Assert.Equal("main", back.Title);
            Assert.Equal(3, back.Size);
            Assert.Equal(640, back.Window.Width);
            Assert.Equal(2, back.Colors.Count);
            Assert.Equal("#00f", back.Colors["blue"].Hex);
            // DefaultValue is red, the first item created, not the last.
            Assert.Equal("#f00", back.Colors.DefaultValue.Hex);
        }

        [Fact]
        public void CollectionRemoveSetAndClearReachTheXml()
        {
            var map = new SettingsMap();
            map.Colors.Create("red");
            map.Colors.Create("blue");
            map.Colors.Remove("red");
            // Remove drops red, and assigning through the indexer replaces blue's content; both
            // changes show up after serializing.
            map.Colors["blue"] = new ColorMap { Hex = "#00e" };
            var back = Map.Parse<SettingsMap>(map.Serialize());
            Assert.Equal(1, back.Colors.Count);
            Assert.Equal("#00e", back.Colors["blue"].Hex);
            back.Colors.Clear();
            // Clear empties the collection in the serialized form as well.
            Assert.Equal(0, Map.Parse<SettingsMap>(back.Serialize()).Colors.Count);
        }

        [Fact]
        public void RemovingTheDefaultItemOrClearingEmptiesDefaultKey()
        {
            var colors = new SettingsMap().Colors;
            colors.Create("red");
            // After Clear, the next item created, blue, becomes the default.
            colors.Clear();
            colors.Create("blue");
            colors["blue"] = new ColorMap { Hex = "#00e" };
            // Replacing the default item through the indexer also updates DefaultValue.
            Assert.Equal("#00e", colors.DefaultValue.Hex);
            colors.Remove("blue");
            // Removing the default item leaves DefaultKey as "" rather than null.
            Assert.Equal("", colors.DefaultKey);
        }

        [Fact]
        public void ForeachOverACollectionYieldsItsItems()
        {
            var colors = new SettingsMap().Colors;
            colors.Create("red").Hex = "#f00";
            var hexes = new List<string>();
            // Enumeration yields the items as ColorMap instances.
            foreach (ColorMap color in colors)
                hexes.Add(color.Hex);
            Assert.Equal(new[] { "#f00" }, hexes);
        }

        [Fact]
        public void NullStringIsStoredEmpty()
        {
            // Setting null stores an empty string, so reading gives "" rather than null.
            var map = new SettingsMap { Title = null };
            Assert.Equal("", map.Title);
        }

        [Fact]
        public void ChildMapTakenByAMethodRoundTrips()
        {
            var map = new LayoutMap();
            map.GetWindow().Width = 640;
            map.GetColors().Create("red");
            var back = Map.Parse<LayoutMap>(map.Serialize());
            Assert.Equal(640, back.GetWindow().Width);
            Assert.Equal(1, back.GetColors().Count);
        }
    }
}

/*
 * Exercises TableCollection keyed by Person.Id. The tests cover adding, getting and removing by
 * key with change events, missing-key handling, XML round-tripping of a subclass, filtered views,
 * derived lists of one selected value, and unique and multiple indexes that follow row edits.
 * Table adds rows in the given order, and enumeration is expected to keep that order. Person
 * raises PropertyChanged only for City, so edits to Id or Name go unseen; several tests rely on
 * that.
 */
using System;
using System.Collections.Generic;
using System.ComponentModel;
using System.IO;
using System.Linq;
using System.Threading;
using System.Xml.Serialization;
using nortenia.CollectionBase;
using nortenia.Collections;
using Xunit;

namespace nortenia.Collections.Tests
{
    /// <summary>
    /// Only City notifies. Name changes are silent, which the derived-list refresh test uses.
    /// </summary>
    public class Person : INotifyPropertyChanged
    {
        string _city;
        public int Id { get; set; }
        public string Name { get; set; }
        public string City
        {
            get { return _city; }
            set { _city = value; PropertyChanged?.Invoke(this, new PropertyChangedEventArgs("City")); }
        }
        public event PropertyChangedEventHandler PropertyChanged;
    }

    /// <summary>
    /// The key selector passed to the base constructor makes Id the key.
    /// </summary>
    public class People : TableCollection<Person, int>
    {
        public People() : base(p => p.Id) { }
    }

    public class TableCollectionTests
    {
        static People Table(params (int id, string city)[] rows)
        {
            var table = new People();
            foreach (var r in rows)
                table.Add(new Person { Id = r.id, City = r.city });
            return table;
        }

        [Fact]
        public void KeyedTableAddsGetsRemovesAndNotifies()
        {
            var table = Table((2, "Paris"), (1, "Lyon"));
            var actions = new List<string>();
            var changed = new List<string>();
            table.CollectionChanged += (s, e) => actions.Add(e.Action.ToString());
            table.PropertyItemChanged += (s, e) => changed.Add(e.Item.Id + e.PropertyName);

            var third = table.Add(new Person { Id = 3, City = "Nice" });
            // Adding a duplicate key returns the item already stored and raises no second Add
            // event: actions shows a single Add.
            Assert.Same(third, table.Add(new Person { Id = 3 }));
            // Enumeration follows insertion order, not key order: 2, 1, 3.
            Assert.Equal(new[] { 2, 1, 3 }, table.Select(p => p.Id));
            Assert.Equal("Lyon", table[1].City);
            Assert.True(table.ContainsKeyFrom(new Person { Id = 1 }));
            table.RemoveKey(1);
            table.Remove(third);
            Assert.False(table.ContainsKey(1));
            Assert.Equal(1, table.Count);
            // Row 3 was removed before its City changed, so only row 2's change reaches
            // PropertyItemChanged.
            table[2].City = "Nantes";
            third.City = "Metz";
            // Removing by key and removing by item each raise Remove.
            Assert.Equal(new[] { "Add", "Remove", "Remove" }, actions);
            Assert.Equal(new[] { "2City" }, changed);
        }

        [Fact]
        public void MissingKeyIsResolvedThenThrownThenDefault()
        {
            var table = Table();
            // By default a missing key yields null. With ThrowIfNotExistOnGet set, Get throws
            // NotExistsException carrying the key. Once a FirstChanceResolveGet handler is
            // attached, its result is returned and also stored, so ContainsKey(7) is then true.
            Assert.Null(table[7]);
            table.ThrowIfNotExistOnGet = true;
            Assert.Equal(7, Assert.Throws<NotExistsException>(() => table.Get(7)).Key);
            table.FirstChanceResolveGet += (s, e) => new Person { Id = (int)e.Key };
            Assert.Equal(7, table[7].Id);
            Assert.True(table.ContainsKey(7));
            Person found;
            // Even with a resolver attached, TryGet reports key 8 as absent.
            Assert.False(table.TryGet(8, out found));
        }

        [Fact]
        public void SubclassRoundTripsThroughXmlSerializer()
        {
            // People's parameterless constructor lets XmlSerializer rebuild it. The copy keeps row
            // order, and key lookup works on it.
            var serializer = new XmlSerializer(typeof(People));
            var writer = new StringWriter();
            serializer.Serialize(writer, Table((5, "Brest"), (4, "Caen")));
            var read = (People)serializer.Deserialize(new StringReader(writer.ToString()));
            Assert.Equal(new[] { "Brest", "Caen" }, read.Select(p => p.City));
            Assert.Equal("Caen", read[4].City);
        }

        [Fact]
        public void ViewFollowsItsSource()
        {
            var table = Table((1, "Paris"), (2, "Lyon"));
            // The view holds rows passing the filter and follows adds and City edits. Row 3 is
            // added as Paris, row 2 moves to Paris and row 1 moves away, giving 3 then 2 in the
            // order they entered.
            var view = table.GetView(p => p.City == "Paris");
            table.Add(new Person { Id = 3, City = "Paris" });
            table.Add(new Person { Id = 4, City = "Nice" });
            table[2].City = "Paris";
            table[1].City = "Rouen";
            Assert.Equal(new[] { 3, 2 }, view.Select(p => p.Id));
            // Removing through the view removes the row from the table too.
            Assert.True(view.TryRemove(table[3]));
            Assert.False(table.ContainsKey(3));
            Assert.Equal(new[] { 2 }, view.Select(p => p.Id));
        }

        [Fact]
        public void ViewTakesTheReplacingItem()
        {
            var table = Table((1, "Paris"), (2, "Lyon"));
            var view = table.GetView(p => p.City == "Paris");
            var paris = new Person { Id = 2, City = "Paris" };
            // Update replaces the stored row with the same key. The view drops the row that
            // stopped matching and holds the replacing instance, not the old one.
            table.Update(new Person { Id = 1, City = "Nice" });
            table.Update(paris);
            Assert.Same(paris, view.Single());
        }

        [Fact]
        public void ViewClearsWithItsSource()
        {
            var table = Table((1, "Paris"), (2, "Paris"), (3, "Lyon"));
            var view = table.GetView(p => p.City == "Paris");
            // Clearing the view removes only its rows from the table, while clearing the table
            // empties the view.
            view.Clear();
            Assert.Equal(new[] { 3 }, table.Select(p => p.Id));
            table.Add(new Person { Id = 4, City = "Paris" });
            table.Clear();
            Assert.Empty(view);
        }

        [Fact]
        public void ViewTakesANewFilterInOnePassAtATime()
        {
            var table = Table((1, "Paris"), (2, "Lyon"));
            var view = table.GetView(p => p.City == "Paris");
            // Holding the table's sync root keeps the new filter from being applied. While locked,
            // the view still shows the old result, and RefreshFilter is refused with
            // InvalidOperationException. Once released, the pass is given ten seconds to finish,
            // after which the view holds Lyon's row.
            lock (table.SyncRoot())
            {
                view.Filter = p => p.City == "Lyon";
                Thread.Sleep(100);
                Assert.Equal(new[] { 1 }, view.Select(p => p.Id));
                Assert.Throws<InvalidOperationException>(() => view.RefreshFilter());
            }
            Assert.True(SpinWait.SpinUntil(() => !view.IsBusy, 10000));
            Assert.Equal(new[] { 2 }, view.Select(p => p.Id));
        }

        [Fact]
        public void DerivedListTakesTheSelectedValueOfNewRows()
        {
            var table = Table((1, "Paris"));
            // The list holds each distinct City once, in the order first seen, and takes values
            // from rows added later.
            var cities = table.GetDerivedList<string, string, Person, int>(p => p.City);
            table.Add(new Person { Id = 2, City = "Lyon" });
            Assert.Equal(new[] { "Paris", "Lyon" }, cities);
        }

        [Fact]
        public void DerivedListKeepsTheValuesItemsStillHave()
        {
            var table = Table((1, "Paris"), (2, "Lyon"));
            var cities = table.GetDerivedList<string, string, Person, int>(p => p.City);
            // Paris leaves the list once no row has it. Lyon stays while any row holds it, even
            // after row 2 is removed.
            table[1].City = "Lyon";
            Assert.Equal(new[] { "Lyon" }, cities);
            table.RemoveKey(2);
            Assert.Equal(new[] { "Lyon" }, cities);
            // Removing a row through the derived list removes it from the table.
            Assert.True(cities.TryRemove(table[1]));
            Assert.Equal(0, table.Count);
        }

        [Fact]
        public void DerivedListRefreshDropsValuesNoRowHas()
        {
            var table = Table((1, "Paris"), (2, "Lyon"));
            table[1].Name = "Ann";
            table[2].Name = "Bob";
            var names = table.GetDerivedList<string, string, Person, int>(p => p.Name);
            // Name edits do not notify, so "Ann" lingers until Refresh rebuilds the list from the
            // rows, giving Bob and Eve.
            table[1].Name = "Eve";
            names.Refresh();
            Assert.Equal(new[] { "Bob", "Eve" }, names);
        }

        [Fact]
        public void IndexesAnswerByIndexedValue()
        {
            var table = Table((1, "Paris"), (2, "Lyon"));
            // GetIndex maps each City to one row, and GetIndexMultiple maps it to all rows with
            // that City in insertion order. Both follow later adds and removes.
            var unique = table.GetIndex(p => p.City);
            var multiple = table.GetIndexMultiple(p => p.City);
            table.Add(new Person { Id = 3, City = "Paris" });
            table.Add(new Person { Id = 4, City = "Nice" });
            Assert.Equal(2, unique["Lyon"].Id);
            Assert.Equal(4, unique["Nice"].Id);
            Assert.Equal(new[] { 1, 3 }, multiple["Paris"].Select(p => p.Id));
            Assert.Equal(new[] { 4 }, multiple["Nice"].Select(p => p.Id));
            table.RemoveKey(3);
            // After row 3 is removed, the unique index answers Paris with row 1.
            Assert.Equal(1, unique["Paris"].Id);
            // Removing an absent key is expected not to throw, and TryRemoveKey reports false for
            // it. Removing a present key through an index deletes that row from the table.
            unique.RemoveKey("Rome");
            Assert.False(unique.TryRemoveKey("Rome"));
            Assert.True(unique.TryRemoveKey("Lyon"));
            Assert.False(table.ContainsKey(2));
        }

        [Fact]
        public void UniqueIndexMovesARowOffItsOldKey()
        {
            var table = Table((1, "Paris"), (2, "Lyon"));
            var unique = table.GetIndex(p => p.City);
            // A City edit moves the row to its new key and drops the old key from the unique
            // index.
            table[1].City = "Nice";
            Assert.Equal(new[] { "Lyon", "Nice" }, unique.Keys());
        }

        [Fact]
        public void MultipleIndexAnswersANewValueOfARow()
        {
            var table = Table((1, "Paris"), (2, "Lyon"));
            var multiple = table.GetIndexMultiple(p => p.City);
            table[1].City = "Nice";
            Assert.Equal(new[] { 1 }, multiple["Nice"].Select(p => p.Id));
        }

        [Fact]
        public void MultipleIndexDropsAKeyNoRowHasLeft()
        {
            var table = Table((1, "Paris"), (2, "Lyon"));
            var multiple = table.GetIndexMultiple(p => p.City);
            // Keys that no row holds any more are dropped, both after edits and after removals.
            table[1].City = "Nice";
            table[1].City = "Metz";
            Assert.Equal(new[] { "Lyon", "Metz" }, multiple.Keys());
            table.Add(new Person { Id = 3, City = "Nice" });
            table.RemoveKey(3);
            Assert.Equal(new[] { "Lyon", "Metz" }, multiple.Keys());
        }
    }
}

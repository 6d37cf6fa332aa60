/*
 * xUnit tests that fix the expected behaviour of the DNetFwEx extensions on sequences, DataRows
 * and row collections. Row builds a fresh two-column table with one row (5, "x") for each test, so
 * no test sees another test's cells. Loaded counts its Load calls in a static field, so the
 * flyweight test compares against a snapshot taken beforehand rather than against zero.
 */
namespace Tests
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using DNetFwEx;
    using Xunit;

    public class LibraryTests
    {
        public class Item
        {
            public int Id { get; set; }

            public string Name { get; set; }

            public string Extra { get; set; }
        }

        public struct Point
        {
            public int Id { get; set; }

            public string Name { get; set; }
        }

        public class Loaded : IFlyweight<string>
        {
            /// <summary>
            /// Static, so it is shared by every test in the process and never reset.
            /// </summary>
            public static int Loads;

            public string Value { get; private set; }

            public void Load(Dictionary<string, object> paras)
            {
                Loads++;
                Value = (string)paras["value"];
            }
        }

        /// <summary>
        /// Yields lazily, so IsNullOrEmpty is also checked on an enumerable that is not a
        /// collection and has no Count.
        /// </summary>
        static IEnumerable<int> Sequence(params int[] items)
        {
            foreach (var item in items) yield return item;
        }

        static DataRow Row()
        {
            var table = new DataTable();
            table.Columns.Add("Id", typeof(int));
            table.Columns.Add("Name", typeof(string));
            // Rows.Add with values returns the new, already attached row.
            return table.Rows.Add(5, "x");
        }

        [Fact]
        public void IsNullOrEmpty()
        {
            Assert.True(((int[])null).IsNullOrEmpty());
            Assert.True(new int[0].IsNullOrEmpty());
            Assert.False(new List<int> { 1 }.IsNullOrEmpty());
            Assert.True(Sequence().IsNullOrEmpty());
            Assert.False(Sequence(1).IsNullOrEmpty());
        }

        [Fact]
        public void AddSetsACellOrAddsATypedColumn()
        {
            var row = Row();
            row.Add("Name", "y");
            // Price is not a column yet, so Add must create it with the value's type, decimal from
            // 2.5m.
            row.Add("Price", 2.5m);
            Assert.Equal("y", row["Name"]);
            Assert.True(row.ContainsKey("Price"));
            Assert.Equal(typeof(decimal), row.Table.Columns["Price"].DataType);
            Assert.False(row.ContainsKey("Size"));
        }

        [Fact]
        public void ToDictionaryGivesEveryCell()
        {
            Assert.Equal(new Dictionary<string, object> { { "Id", 5 }, { "Name", "x" } }, Row().ToDictionary());
            // The untyped overload throws on a null row, whereas the typed one at 216 returns
            // empty.
            Assert.Throws<ArgumentNullException>(() => ((DataRow)null).ToDictionary());
        }

        [Fact]
        public void ToDictionaryOfOneTypeSetsTheOthersApart()
        {
            Dictionary<string, object> exceptionColumns;
            // Id's 5 is an int and goes in the result; Name's "x" is not an int and goes to
            // exceptionColumns.
            Assert.Equal(new Dictionary<string, int> { { "Id", 5 } }, Row().ToDictionary<int>(out exceptionColumns));
            Assert.Equal(new Dictionary<string, object> { { "Name", "x" } }, exceptionColumns);
            Assert.Equal(new Dictionary<string, string> { { "Name", "x" } }, Row().ToDictionary<string>());
            Assert.Empty(((DataRow)null).ToDictionary<string>(out exceptionColumns));
            Assert.Empty(exceptionColumns);

            // A detached row's empty cells are DBNull.
            var detached = Row().Table.NewRow();
            // Id is never set on this detached row, so its DBNull cell is not a string and lands
            // in exceptionColumns.
            detached["Name"] = "z";
            Assert.Equal(new Dictionary<string, string> { { "Name", "z" } }, detached.ToDictionary<string>(out exceptionColumns));
            Assert.Equal(DBNull.Value, exceptionColumns["Id"]);
        }

        [Fact]
        public void ToObjectTakesTheSameNamedCells()
        {
            var item = Row().ToObject<Item>();
            Assert.Equal(5, item.Id);
            Assert.Equal("x", item.Name);
            // Item has no Extra column to copy from, so Extra keeps its default.
            Assert.Null(item.Extra);
            // Point is a struct, so this checks that the copy reaches a value type too.
            var point = Row().ToObject<Point>();
            Assert.Equal(5, point.Id);
            Assert.Equal("x", point.Name);
        }

        [Fact]
        public void AddRangeAddsEachRow()
        {
            var table = Row().Table;
            var rows = new[] { table.NewRow(), table.NewRow() };
            table.Rows.AddRange(rows);
            // A null range adds nothing and does not throw.
            table.Rows.AddRange(null);
            Assert.Equal(3, table.Rows.Count);
            // The two new rows follow the original row in the order given, at indexes 1 and 2.
            Assert.Same(rows[1], table.Rows[2]);
        }

        [Fact]
        public void ToListGivesTheValuesOfOneType()
        {
            // Only Name's "x" is a string, so Id's 5 is left out.
            Assert.Equal(new List<string> { "x" }, Row().ToList<string>());
        }

        [Fact]
        public void EmptyCellsGetAFlyweightLoadedOnce()
        {
            var table = new DataTable();
            table.Columns.Add("Loaded", typeof(object));
            var row = table.Rows.Add(DBNull.Value);
            var loadParams = new Dictionary<string, object> { { "value", "v" } };
            var loads = Loaded.Loads;
            // The first call finds DBNull, loads a new Loaded into the cell and reads its Value
            // "v".
            Assert.Equal(new Dictionary<string, string> { { "Loaded", "v" } }, row.ToDictionary<Loaded, string>(loadParams));
            Assert.IsType<Loaded>(row["Loaded"]);
            // The cell already holds a Loaded, so this call reuses it and Loads rises by exactly
            // one across both calls.
            Assert.Equal(new Dictionary<string, string> { { "Loaded", "v" } }, row.ToDictionary<Loaded, string>(loadParams));
            Assert.Equal(loads + 1, Loaded.Loads);
            Assert.Throws<ArgumentNullException>(() => ((DataRow)null).ToDictionary<Loaded, string>(loadParams));
        }

        [Fact]
        public void MonitorPowerMessagesAreSent()
        {
            // There is no assert; the test only requires both calls to return without an
            // exception.
            System.IO.Monitor.TurnOff();
            System.IO.Monitor.TurnOn();
        }
    }
}

/*
 * Runs the DNetFwEx extension methods once each on small DataTables and writes their results to
 * the console. One row starts with only an Id column, gains a Name column through Add, and is then
 * read back as dictionaries, an Item and a list. Both rows are attached through AddRange. A
 * separate table exercises the flyweight overload of ToDictionary, and the run ends by calling
 * Monitor's TurnOff and then TurnOn.
 */
namespace Example
{
    using System;
    using System.Collections.Generic;
    using System.Data;
    using DNetFwEx;

    /// <summary>
    /// A flyweight of the example's own: Load reads its value from the shared parameters.
    /// </summary>
    public class Price : IFlyweight<decimal>
    {
        public decimal Value { get; private set; }

        /// <summary>
        /// The cast unboxes the stored object directly, so a missing "price" key or a value that is
        /// not a decimal (a boxed int, for example) throws; here it receives 2.5m.
        /// </summary>
        public void Load(Dictionary<string, object> paras)
        {
            Value = (decimal)paras["price"];
        }
    }

    public class Item
    {
        public int Id { get; set; }

        public string Name { get; set; }
    }

    class Program
    {
        /// <summary>
        /// string.Join calls ToString on each element, so a dictionary prints its entries as "[key,
        /// value]" pairs.
        /// </summary>
        static string Show<T>(IEnumerable<T> items)
        {
            return "[" + string.Join(", ", items) + "]";
        }

        static void Main(string[] args)
        {
            Console.WriteLine("IsNullOrEmpty: null {0}, empty {1}, one item {2}",
                ((int[])null).IsNullOrEmpty(), new int[0].IsNullOrEmpty(), new[] { 1 }.IsNullOrEmpty());

            var table = new DataTable();
            table.Columns.Add("Id", typeof(int));
            var row = table.NewRow();
            row["Id"] = 7;
            // The table has no Name column yet; the tests expect Add to create one typed from the
            // value, here string.
            row.Add("Name", "pen");
            Console.WriteLine("ContainsKey: Id {0}, Name {1}, Size {2}", row.ContainsKey("Id"), row.ContainsKey("Name"), row.ContainsKey("Size"));

            Console.WriteLine("ToDictionary(): {0}", Show(row.ToDictionary()));
            Dictionary<string, object> exceptionColumns;
            // Only Name's "pen" is a string, so Id with 7 is placed in exceptionColumns.
            Console.WriteLine("ToDictionary<string>: {0}, exceptionColumns {1}", Show(row.ToDictionary<string>(out exceptionColumns)), Show(exceptionColumns));

            // Same-named cells are copied, giving Id 7 and Name "pen".
            var item = row.ToObject<Item>();
            Console.WriteLine("ToObject<Item>: Id {0}, Name {1}", item.Id, item.Name);

            var second = table.NewRow();
            second["Id"] = 8;
            second["Name"] = "ink";
            // Both rows are detached until this call, so the count becomes 2.
            table.Rows.AddRange(new[] { row, second });
            Console.WriteLine("AddRange: {0} rows", table.Rows.Count);
            Console.WriteLine("ToList<int>: {0}", Show(second.ToList<int>()));

            var prices = new DataTable();
            prices.Columns.Add("Price", typeof(object));
            var priceRow = prices.NewRow();
            var loadParams = new Dictionary<string, object> { { "price", 2.5m } };
            // Price was never set, so its cell is DBNull and gets a Price loaded from loadParams,
            // showing 2.5.
            Console.WriteLine("ToDictionary<Price, decimal>: {0}", Show(priceRow.ToDictionary<Price, decimal>(loadParams)));

            System.IO.Monitor.TurnOff();
            System.IO.Monitor.TurnOn();
            Console.WriteLine("Monitor: TurnOff and TurnOn sent");
        }
    }
}

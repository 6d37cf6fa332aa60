namespace PetShop.Model
{
    using System;

    /// <summary>
    /// An order as it travels on the queue; the binary formatter needs it serializable.
    /// </summary>
    [Serializable]
    public class OrderInfo
    {
        public OrderInfo(int orderId, DateTime date, string key, decimal total)
        {
            OrderId = orderId;
            Date = date;
            Key = key;
            Total = total;
        }

        public int OrderId { get; private set; }

        public DateTime Date { get; private set; }

        public string Key { get; private set; }

        public decimal Total { get; private set; }
    }
}

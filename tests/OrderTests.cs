/*
 * Round-trips one order through the private orders queue. The test empties the queue, sends the
 * order with Order.Insert, receives it with a ten-second timeout, and checks each field after
 * binary deserialization.
 */
namespace Tests
{
    using System;
    using System.Messaging;
    using PetShop.BLL;
    using PetShop.Model;
    using Xunit;

    public class OrderTests
    {
        [Fact]
        public void InsertPutsTheOrderOnTheQueue()
        {
            using (var queue = new MessageQueue(Order.QueuePath))
            {
                // A receive declares the queue on a new broker, where Purge alone would not find it.
                try
                {
                    // With a zero timeout on an empty queue the receive throws
                    // MessageQueueException, and that exception is ignored here.
                    queue.Receive(TimeSpan.Zero);
                }
                catch (MessageQueueException)
                {
                }

                // Emptied so that the receive below gets this test's message and not one left from
                // an earlier run.
                queue.Purge();
                var date = new DateTime(2026, 12, 14, 10, 30, 0);
                new Order().Insert(new OrderInfo(1, date, "100", 50.00m));

                var message = queue.Receive(TimeSpan.FromSeconds(10));
                // Body is read with the message's formatter, so it must match the
                // BinaryMessageFormatter that Insert sent with.
                message.Formatter = new BinaryMessageFormatter();
                var order = (OrderInfo)message.Body;
                Assert.Equal(1, order.OrderId);
                Assert.Equal(date, order.Date);
                Assert.Equal("100", order.Key);
                Assert.Equal(50.00m, order.Total);
            }
        }
    }
}

namespace PetShop.BLL
{
    using System.Messaging;
    using PetShop.Model;

    public class Order
    {
        /// <summary>
        /// A private queue on this machine.
        /// </summary>
        public const string QueuePath = @".\Private$\orders";

        /// <summary>
        /// Sends the order as one message to the order queue.
        /// </summary>
        public void Insert(OrderInfo order)
        {
            using (var queue = new MessageQueue(QueuePath))
            {
                queue.Send(new Message(order, new BinaryMessageFormatter()));
            }
        }
    }
}

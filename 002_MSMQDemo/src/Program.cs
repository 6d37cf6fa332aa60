namespace MSMQ.Demo
{
  using System;

    class Program
    {
        static void Main(string[] args)
        {

            PetShop.BLL.Order order = new PetShop.BLL.Order();

            order.Insert(new PetShop.Model.OrderInfo(1, DateTime.Now, "100", 50.00m));

            Console.WriteLine("Insert Ok！");

            // Mono's queue provider keeps its threads alive after a send; end the process here.
            Environment.Exit(0);
        }
    }

}

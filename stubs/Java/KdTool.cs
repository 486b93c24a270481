// Stand-in for the payment SDK's Java class com.kdivs.KdTool, reached through AndroidJavaClass.
// It pays nothing: an order is printed and answered unpaid, so the SDK never calls back.
using System;

namespace com.kdivs
{
    public static class KdTool
    {
        /// <summary>
        /// What getBlack answers; 1 unless a test sets it.
        /// </summary>
        public static int Black = 1;

        public static void pay(string code, int price, string name)
        {
            Console.WriteLine("KdTool.pay: order {0}, price {1}, {2}: unpaid", code, price, name);
        }

        public static int getBlack()
        {
            return Black;
        }
    }
}

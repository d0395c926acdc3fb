using System;
using SendPmt;

namespace SendPmtExample
{
    /// <summary>
    /// Posts a payment with SendPmt: the name=value lines come from standard input, the mode (live,
    /// test or anything else) from the first argument, and the gateway's reply is printed.
    ///
    ///     printf 'amount=10.00\nname=Ann Lee\n' | dotnet SendPmtExample.dll test
    /// </summary>
    static class Program
    {
        static int Main(string[] args)
        {
            string mode = args.Length > 0 ? args[0] : "test";
            string payment = Console.In.ReadToEnd();
            try
            {
                Console.WriteLine(new clsSendPmt().SendPayment(payment, mode));
                return 0;
            }
            catch (SendPmtException e)
            {
                Console.Error.WriteLine("SendPmt failed: " + e.Message);
                return 1;
            }
        }
    }
}

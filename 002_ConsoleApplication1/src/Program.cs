/*
 * Reads transaction records created between two bounds from the TPro3 service and saves the raw
 * XML response to a file. Main hides its console window and takes the bounds, credentials and
 * version from seven positional arguments. It then builds a filter on createon, sets a User as the
 * service's authentication and sends one Read request.
 */
using System;
using System.Linq;
using System.Runtime.InteropServices;
using TPro3API;
using TPro3API.Functions;
using TPro3API.Authentication;
using TPro3API.Objects.Payments;

namespace ConsoleApplication1
{
    class Program
    {
        [DllImport("user32.dll")]
        static extern bool ShowWindow(IntPtr hWnd, int nCmdShow);
        [DllImport("kernel32.dll")]
        static extern IntPtr GetConsoleWindow();
        /// <summary>
        /// Zero is the Win32 ShowWindow command that hides the window.
        /// </summary>
        static int SW_HIDE = 0;

        static void Main(string[] args)
        {
            var handle = GetConsoleWindow();

            // Hide
            ShowWindow(handle, SW_HIDE);
            // At least seven arguments are required, in this order; fewer throws
            // IndexOutOfRangeException.
            string startDate = args[0];
            string endDate = args[1];
            string appID = args[2];
            string gate = args[3];
            string userName = args[4];
            string passWord = args[5];
            string version = args[6];

            // Doubling each single quote keeps a quote in an argument inside its literal: a'b
            // becomes a''b.
            string queryString = "(createon >= '" + startDate.Replace("'", "''") + "') AND (createon <='" + endDate.Replace("'", "''") + "')";
            // Throws a FormatException when the start date can't be parsed, so no request is sent.
            DateTime.Parse(startDate);
            ITPro3Service tPro3Service = new TPro3Service();
            User user = new User
            {
                Application = appID,
                Gateway = gate,
                EmailAddress = userName,
                Password = passWord,
                Version = version
            };

            tPro3Service.Authentication = user;
            TPro3API.Functions.Read read = new TPro3API.Functions.Read
            {
                Object = "transaction",
                RefName = "transactionread",
                Fields = "salesdocumentname,amount,createon",
                Query = queryString
            };
            // Hide
            ShowWindow(handle, SW_HIDE);

            // Authentication must already be set on the service before this call.
            IResponse response = tPro3Service.SendRequest(read);

            if (response.IsSuccessful)
            {
                // Saved relative to the current working directory, replacing any existing file.
                response.Xml.Save("pmtresponse.xml");
                foreach (Transaction transaction in response["transactionread"].Items.OfType<Transaction>())
                {

                }
            }
            else
            {
                // On failure no XML file is written; the errors are printed and the exit code is 1.
                foreach (TPro3API.Error error in response.Errors)
                {
                    Console.WriteLine(error);
                }
                Environment.ExitCode = 1;
            }
        }
    }
}

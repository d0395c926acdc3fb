/*
 * Runs the two console programs end to end through the bash wrapper script, with a proxy and a
 * data folder belonging to each test. Run picks a free port, starts the wrapper with dotnet and
 * the program's built dll, waits for it to exit, asserts the exit code and returns standard
 * output. The tests then read the XML replies the programs leave in the work folder. The second
 * test depends on a transaction that the first program creates in the same data folder.
 */
using System;
using System.Diagnostics;
using System.IO;
using System.Linq;
using System.Net;
using System.Net.Sockets;
using System.Xml.Linq;
using Xunit;

namespace TPro3.Tests
{
    /// <summary>
    /// Runs 005 and 002 as the README does: through stubs/with-proxy.sh, with a proxy and TPro3
    /// data of the test's own.
    /// </summary>
    public class ProgramTests : IDisposable
    {
        /// <summary>
        /// A new folder per instance holds the data and the reply files, and Dispose deletes it.
        /// </summary>
        readonly string work = Directory.CreateDirectory(Path.Combine(Path.GetTempPath(), "tpro3-" + Guid.NewGuid().ToString("N"))).FullName;

        public void Dispose() { Directory.Delete(work, true); }

        internal static string Repo()
        {
            var dir = AppContext.BaseDirectory;
            // Climbs from the output folder to the one holding the solution file; program paths
            // are relative to that folder.
            while (!File.Exists(Path.Combine(dir, "Contoso.sln"))) { dir = Path.GetDirectoryName(dir.TrimEnd('/')); }
            return dir;
        }

        string Run(string program, params string[] args)
        {
            return Run(0, program, args);
        }

        string Run(int exitCode, string program, params string[] args)
        {
            // Binding to port 0 lets the operating system choose a free port, which is read and
            // then released for the proxy to use.
            var listener = new TcpListener(IPAddress.Loopback, 0);
            listener.Start();
            var port = ((IPEndPoint)listener.LocalEndpoint).Port;
            listener.Stop();
            var start = new ProcessStartInfo("bash") { WorkingDirectory = work, RedirectStandardOutput = true };
            start.ArgumentList.Add(Path.Combine(Repo(), "stubs", "with-proxy.sh"));
            start.ArgumentList.Add("dotnet");
            start.ArgumentList.Add(Path.Combine(Repo(), program));
            foreach (var arg in args) start.ArgumentList.Add(arg);
            // The wrapper receives the port and the data folder through the environment.
            start.Environment["PROXY_PORT"] = port.ToString();
            start.Environment["TPRO3_DATA"] = Path.Combine(work, "data");
            using var process = Process.Start(start);
            // All output is read before WaitForExit, so a full pipe buffer cannot leave the child
            // process blocked.
            var output = process.StandardOutput.ReadToEnd();
            process.WaitForExit();
            // A wrong exit code fails the test before any output is checked.
            Assert.Equal(exitCode, process.ExitCode);
            return output;
        }

        const string TPro3Api = "005_TPro3Api/bin/Debug/net10.0/TPro3ApiConsole.dll";
        const string ConsoleApplication1 = "002_ConsoleApplication1/bin/Debug/net10.0/ConsoleApplication1.dll";

        [Fact]
        public void TPro3ApiCreatesTheCustomerThenUpdatesItAndChargesEachInvoice()
        {
            // No customer exists yet, so the update reports failure and the conditional create
            // makes customer C0000000042 from the id 42.
            var first = Run(TPro3Api, "Ann", "Lee", "42", "12.50", "12/31/2026", "00000000012345678");
            Assert.Contains("TRANSACTION SUCCESSFUL", first);
            var reply = XDocument.Load(Path.Combine(work, "Response.xml")).Root.Element("content");
            Assert.Equal("failure", (string)reply.Element("update").Attribute("responsestatus"));
            Assert.Equal("C0000000042", (string)reply.Elements("if").First().Element("create").Element("customer").Element("name"));
            var transaction = reply.Elements("create").Last().Element("transaction");
            Assert.Equal("success", (string)transaction.Attribute("responsestatus"));
            Assert.Contains("TRANSACTIONID: " + (string)transaction.Element("id"), first);

            // With the same id and a new last name, the update now succeeds, the conditional
            // create is left empty, and the display name changes.
            var second = Run(TPro3Api, "Ann", "Leigh", "42", "20.00", "12/31/2026", "00000000012345679");
            Assert.Contains("TRANSACTION SUCCESSFUL", second);
            reply = XDocument.Load(Path.Combine(work, "Response.xml")).Root.Element("content");
            Assert.Equal("Ann Leigh", (string)reply.Element("update").Element("customer").Element("displayname"));
            Assert.Empty(reply.Elements("if").First().Elements());

            // An amount of 0 is expected to be declined, so there is no success text and the
            // transaction has a failure status.
            var declined = Run(TPro3Api, "Ann", "Leigh", "42", "0", "12/31/2026", "00000000012345680");
            Assert.DoesNotContain("TRANSACTION SUCCESSFUL", declined);
            transaction = XDocument.Load(Path.Combine(work, "Response.xml")).Root.Element("content").Elements("create").Last().Element("transaction");
            Assert.Equal("failure", (string)transaction.Attribute("responsestatus"));
        }

        [Fact]
        public void ConsoleApplication1SavesTheTransactionsCreatedBetweenTheDates()
        {
            Run(TPro3Api, "Ann", "Lee", "42", "12.50", "12/31/2026", "00000000012345678");
            // The date range runs from the start of today to its last second, so the transaction
            // just created falls inside it.
            var today = DateTime.Now.ToString("yyyy-MM-dd");

            Run(ConsoleApplication1, today, today + " 23:59:59", "TPro3Api", "demo", "demo@contoso.example", "demo-password", "1.0");
            var read = XDocument.Load(Path.Combine(work, "pmtresponse.xml")).Root.Element("content").Element("read");
            Assert.Equal("transactionread", (string)read.Attribute("refname"));
            var transaction = Assert.Single(read.Elements("transaction"));
            // The single transaction returned is the one created above, with its amount as sent.
            Assert.Equal("INV00000000000012345678", (string)transaction.Element("salesdocumentname"));
            Assert.Equal("12.50", (string)transaction.Element("amount"));

            // A range in a past year returns a read element with no transactions.
            Run(ConsoleApplication1, "2020-01-01", "2020-12-31", "TPro3Api", "demo", "demo@contoso.example", "demo-password", "1.0");
            Assert.Empty(XDocument.Load(Path.Combine(work, "pmtresponse.xml")).Root.Element("content").Element("read").Elements());

            // The earlier reply is deleted first, so the final assert shows that a failed login
            // writes no file.
            File.Delete(Path.Combine(work, "pmtresponse.xml"));
            // A wrong password makes the program exit with code 1 and print an error code at the
            // start of its output.
            var failed = Run(1, ConsoleApplication1, today, today + " 23:59:59", "TPro3Api", "demo", "demo@contoso.example", "wrong", "1.0");
            Assert.StartsWith("100.001: ", failed);
            Assert.False(File.Exists(Path.Combine(work, "pmtresponse.xml")));
        }
    }
}

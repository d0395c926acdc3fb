/*
 * Builds a separate package folder and install folder for each test and points the static
 * InstallScreen fields at them. xUnit creates a new instance for every test, so the constructor
 * resets the statics that carry results, and Dispose stops the SQL server process and deletes the
 * folders. Server starts that process and seeds both databases and the install folder. Script adds
 * scripts, and RunUpdate or RunRollBack call the private worker methods by reflection. Sql and
 * Query open a new connection for each call.
 */
using System;
using System.Collections.Generic;
using System.Configuration;
using System.Data.SqlClient;
using System.Diagnostics;
using System.IO;
using System.Reflection;
using System.Threading;
using CSharpUpdater;

namespace CSharpUpdater.Tests
{
    /// <summary>
    /// A temporary update package and installation, the updater's statics pointed at them, and for
    /// server tests the SQL Server stand-in started on the port the updater's App.config names.
    /// </summary>
    public abstract class UpdaterTestBase : IDisposable
    {
        /// <summary>
        /// A new GUID folder under the temp path keeps each test's files apart from the others.
        /// </summary>
        protected readonly string Root = Path.Combine(Path.GetTempPath(), "updater-" + Guid.NewGuid().ToString("N"));
        protected string Package { get { return Path.Combine(Root, "package"); } }
        protected string Install { get { return Path.Combine(Root, "install"); } }
        /// <summary>
        /// This is set only when Server starts the SQL process; station tests leave it null.
        /// </summary>
        Process standIn;

        protected UpdaterTestBase()
        {
            Directory.CreateDirectory(Package);
            Directory.CreateDirectory(Install);
            // The same executable is copied under both names, so it serves as both the save
            // program and the retrieve program.
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pmcustomsave.exe"), Path.Combine(Package, "pmcustomsave.exe"));
            File.Copy(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "pmcustomsave.exe"), Path.Combine(Package, "pmcustomretrieve.exe"));
            InstallScreen.CurDir = Package;
            InstallScreen.FolderPath = Install;
            InstallScreen.ErrorState = false;
            InstallScreen.Error = null;
            InstallScreen.StationOrServer = null;
            InstallScreen.CurrentPMVersion = InstallScreen.CurrentCMVersion = null;
            InstallScreen.CurrentPracticeVersionPM = InstallScreen.CurrentPracticeVersionCM = null;
            InstallScreen.AlreadyOnLatestPM = InstallScreen.AlreadyOnLatestCM = false;
            InstallScreen.LetterUpdate = false;
            InstallScreen.RollBackFilesSuccess = InstallScreen.RollBackSqlSuccess = false;
        }

        public void Dispose()
        {
            // Station tests never start the server, so the process is killed only when one was
            // started. Clearing the pools drops connections to the process that was killed.
            if (standIn != null)
            {
                standIn.Kill();
                standIn.WaitForExit();
                SqlConnection.ClearAllPools();
            }
            // Moving the current directory out of Root lets the folder be deleted even if a step
            // changed into it.
            Directory.SetCurrentDirectory(Path.GetTempPath());
            // Deletion is retried up to 50 times, 100 ms apart, because processes that are still
            // exiting may hold files open.
            for (int i = 0; i < 50; i++)
            {
                try { Directory.Delete(Root, true); break; }
                catch (IOException) { Thread.Sleep(100); }
            }
        }

        protected static void Write(string path, string text)
        {
            Directory.CreateDirectory(Path.GetDirectoryName(path));
            File.WriteAllText(path, text);
        }

        protected static void WaitFor(string path)
        {
            // Waits at most about ten seconds and returns quietly either way, so a missing file is
            // caught by the assert that follows.
            for (int i = 0; i < 100 && !File.Exists(path); i++) { Thread.Sleep(100); }
        }

        protected void StartSqlServer()
        {
            // The port is the part after the comma in the data source; for example, a data source
            // of host,14330 gives the port 14330.
            var dataSource = new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["PawnMaster"].ConnectionString).DataSource;
            string dir = AppDomain.CurrentDomain.BaseDirectory;
            // Climbs up from the test binaries to the folder that holds the solution file, because
            // the server dll path is built from there.
            while (!File.Exists(Path.Combine(dir, "Contoso.sln"))) { dir = Path.GetDirectoryName(dir.TrimEnd('/')); }
            string dll = Path.Combine(dir, "stubs", "SqlServerStandIn", "bin", "Debug", "net10.0", "SqlServerStandIn.dll");
            standIn = Process.Start(new ProcessStartInfo("dotnet", "\"" + dll + "\" --port " + dataSource.Split(',')[1] + " --data \"" + Path.Combine(Root, "sql") + "\"")
            {
                UseShellExecute = false,
                RedirectStandardOutput = true
            });
            // Reading the first output line blocks until the process prints something, which is
            // taken as the sign that it is ready.
            standIn.StandardOutput.ReadLine();
            // Clears pooled connections so that none made to an earlier server on the same port
            // are reused.
            SqlConnection.ClearAllPools();
        }

        static string ConnectionString(string database)
        {
            // Keeps the server and credentials from App.config and replaces only the database
            // name.
            return new SqlConnectionStringBuilder(ConfigurationManager.ConnectionStrings["PawnMaster"].ConnectionString) { InitialCatalog = database }.ToString();
        }

        protected static void Sql(string database, string sql)
        {
            using (var cn = new SqlConnection(ConnectionString(database)))
            {
                cn.Open();
                new SqlCommand(sql, cn).ExecuteNonQuery();
            }
        }

        protected static List<string> Query(string database, string sql)
        {
            var values = new List<string>();
            using (var cn = new SqlConnection(ConnectionString(database)))
            {
                cn.Open();
                using (var reader = new SqlCommand(sql, cn).ExecuteReader())
                {
                    // Only the first column of each row is kept, as text; for example, a count(*)
                    // comes back as "0".
                    while (reader.Read()) { values.Add(reader[0].ToString()); }
                }
            }
            return values;
        }

        /// <summary>
        /// A server (live and practice databases with their version rows) and its installation folder.
        /// </summary>
        protected void Server(string livePM, string liveCM, string practicePM, string practiceCM)
        {
            StartSqlServer();
            foreach (var db in new[] { "pawnmaster", "practice" })
            {
                // Both databases get version rows, the PM version as Database and the CM version
                // as CheckMaster. Their early lastupdate makes rows added by scripts sort first.
                Sql(db, "create table version (Version text, Descript text, lastupdate text)");
                Sql(db, "insert into version values ('" + (db == "practice" ? practicePM : livePM) + "', 'Database', '2020-01-01')");
                Sql(db, "insert into version values ('" + (db == "practice" ? practiceCM : liveCM) + "', 'CheckMaster', '2020-01-01')");
            }
            // The install gets a _data folder and files whose contents the tests compare: the old
            // program, the settings and a customized report.
            Directory.CreateDirectory(Path.Combine(Install, "_data"));
            Write(Path.Combine(Install, "pm.exe"), "old pm");
            Write(Path.Combine(Install, "CityPolice.dat"), "police settings");
            Write(Path.Combine(Install, "Custom", "work.txt"), "custom work");
            Write(Path.Combine(Install, "_REPORTS", "R100.FRX"), "customized R100");
            // FILES.TXT lists R100.FRX, and both version lists start empty for Script to fill.
            Write(Path.Combine(Package, "FILES.TXT"), "R100.FRX\r\n");
            Write(Path.Combine(Package, "FILEUPDATES", "pm.exe"), "new pm");
            Write(Path.Combine(Package, "FILEUPDATES", "CityPolice.dat"), "blank police settings");
            Write(Path.Combine(Package, "FILEUPDATES", "_REPORTS", "R100.FRX"), "new R100");
            Write(Path.Combine(Package, "VERSIONSPM.CSV"), "");
            Write(Path.Combine(Package, "VERSIONSCM.CSV"), "");
        }

        /// <summary>
        /// Adds a PawnMaster (cm false) or CheckMaster script to the package and its version to the
        /// versions list.
        /// </summary>
        protected void Script(bool cm, string version, string name, string sql)
        {
            string list = Path.Combine(Package, cm ? "VERSIONSCM.CSV" : "VERSIONSPM.CSV");
            // A version is appended only once, with CRLF, so several scripts in one folder share
            // one entry; for example, three 1102 scripts add 1102 once.
            if (!File.ReadAllText(list).Contains(version + "\r\n")) { File.AppendAllText(list, version + "\r\n"); }
            // cmu scripts go under PMUPDATE/CMUpdate/version and pmu scripts under
            // PMUPDATE/version, because an empty segment adds nothing to Path.Combine.
            Write(Path.Combine(Package, "PMUPDATE", cm ? "CMUpdate" : "", version, name), sql);
        }

        /// <summary>
        /// Runs the update worker's body, as the window does when it is shown.
        /// </summary>
        protected static void RunUpdate(InstallScreen screen)
        {
            Invoke(screen, "Bgw_DoWork");
        }

        protected static void RunRollBack(InstallScreen screen)
        {
            Invoke(screen, "Bgw2_DoWork");
        }

        static void Invoke(InstallScreen screen, string worker)
        {
            // The workers are non-public instance methods. They are called with a null sender and
            // a DoWorkEventArgs that carries no argument.
            typeof(InstallScreen).GetMethod(worker, BindingFlags.Instance | BindingFlags.NonPublic)
                .Invoke(screen, new object[] { null, new System.ComponentModel.DoWorkEventArgs(null) });
        }
    }
}

/*
 * Runs the whole update worker against a seeded server and checks the final state of the databases
 * and files. Each test builds the server with Server, adds pmu or cmu scripts, and calls
 * RunUpdate, which invokes Bgw_DoWork by reflection on a fresh InstallScreen. The rollback test
 * then calls RunRollBack on the same screen, so Bgw2_DoWork restores from the backup the first
 * worker took. Results come from the static InstallScreen fields and from Query on the pawnmaster
 * and practice databases.
 */
using System;
using System.IO;
using System.Linq;
using CSharpUpdater;
using Xunit;

namespace CSharpUpdater.Tests
{
    public class ServerUpdateTests : UpdaterTestBase
    {
        [Fact]
        public void FullUpdateRunsPawnMasterThenCheckMasterScriptsOnLiveAndPracticeAndCopiesTheFiles()
        {
            Server("11.01", "11.01", "11.01", "11.01");
            // Each script inserts a newer version row, so the version checks below read 11.02
            // afterwards. GO separates the batches.
            Script(false, "1102", "pmu1102.a001.Loans.sql", "create table loans (id int)\r\nGO\r\ninsert into version values ('11.02', 'Database', '2026-02-01')\r\nGO\r\n");
            Script(true, "1102", "cmu1102.a001.Checks.sql", "create table checks (id int)\r\nGO\r\ninsert into version values ('11.02', 'CheckMaster', '2026-02-01')");
            var screen = new InstallScreen();

            RunUpdate(screen);

            Assert.False(InstallScreen.ErrorState, InstallScreen.Error);
            Assert.Equal("Server", InstallScreen.StationOrServer);
            // Both databases start on 11.01, so the same pmu and cmu scripts must have run on each
            // of them.
            foreach (var db in new[] { "pawnmaster", "practice" })
            {
                // The newest row by lastupdate is the one the script added, because the rows
                // seeded by Server carry an earlier lastupdate.
                Assert.Equal(new[] { "11.02" }, Query(db, "select top 1 Version from version where Descript = 'Database' order by lastupdate desc"));
                Assert.Equal(new[] { "11.02" }, Query(db, "select top 1 Version from version where Descript = 'CheckMaster' order by lastupdate desc"));
                Assert.Equal(new[] { "0" }, Query(db, "select count(*) from loans"));
                Assert.Equal(new[] { "0" }, Query(db, "select count(*) from checks"));
            }
            // BackupPath is built with backslashes, so they are turned into forward slashes to
            // match the paths combined here.
            string backup = InstallScreen.BackupPath.Replace('\\', '/');
            Assert.True(File.Exists(Path.Combine(backup, "SQLBACKUP", "pmDatabak.dat")));
            Assert.True(File.Exists(Path.Combine(backup, "SQLBACKUP", "pmPICSbak.dat")));
            Assert.Equal("old pm", File.ReadAllText(Path.Combine(backup, "pm.exe")));
            Assert.Equal("new pm", File.ReadAllText(Path.Combine(Install, "pm.exe")));
            // R100.FRX is listed in FILES.TXT, so the customized report is brought back over the
            // new one. CityPolice.dat keeps its settings even though the package carries a blank
            // copy.
            Assert.Equal("customized R100", File.ReadAllText(Path.Combine(Install, "_REPORTS", "R100.FRX")));
            Assert.Equal("police settings", File.ReadAllText(Path.Combine(Install, "CityPolice.dat")));
            // The retrieve log is written by a separate process, so the test waits up to about ten
            // seconds for it to appear.
            WaitFor(Path.Combine(Install, "pmcustomretrieve.log"));
            Assert.True(File.Exists(Path.Combine(Install, "pmcustomretrieve.log")));
        }
    
        [Fact]
        public void CurrentServerIsLeftAloneAndANewerProgramFileIsALetterUpdate()
        {
            // Everything is already on 11.02, so neither the 1102 pmu script nor the 1101 cmu
            // script is pending, and neither table may appear.
            Server("11.02", "11.02", "11.02", "11.02");
            Script(false, "1102", "pmu1102.a001.Loans.sql", "create table loans (id int)");
            Script(true, "1101", "cmu1101.a001.Checks.sql", "create table checks (id int)");
            // An old write time on the package copy of pm.exe makes the first run see no newer
            // program file.
            File.SetLastWriteTime(Path.Combine(Package, "FILEUPDATES", "pm.exe"), new DateTime(2020, 1, 1));
            var screen = new InstallScreen();

            RunUpdate(screen);

            Assert.False(InstallScreen.ErrorState, InstallScreen.Error);
            Assert.True(InstallScreen.AlreadyOnLatestPM);
            Assert.True(InstallScreen.AlreadyOnLatestCM);
            Assert.False(InstallScreen.LetterUpdate);
            Assert.Empty(Query("pawnmaster", "select name from sqlite_master where name in ('loans', 'checks')"));
            Assert.Equal("old pm", File.ReadAllText(Path.Combine(Install, "pm.exe")));

            // A write time one minute ahead makes the package copy newer, so CheckLetterVersion
            // flags a letter update and copies the file in.
            File.SetLastWriteTime(Path.Combine(Package, "FILEUPDATES", "pm.exe"), DateTime.Now.AddMinutes(1));
            screen.CheckLetterVersion();

            Assert.True(InstallScreen.LetterUpdate);
            Assert.Equal("new pm", File.ReadAllText(Path.Combine(Install, "pm.exe")));
        }

        [Fact]
        public void PracticeBehindLiveIsRestoredFromLiveThenUpdated()
        {
            // Practice is behind live on both versions, so the worker restores practice from live
            // before running scripts. The customers row found in practice proves the copy took
            // place.
            Server("11.01", "11.01", "11.00", "11.00");
            Sql("pawnmaster", "create table customers (name text)");
            Sql("pawnmaster", "insert into customers values ('live customer')");
            Script(false, "1102", "pmu1102.a001.Loans.sql", "create table loans (id int)\r\nGO\r\ninsert into version values ('11.02', 'Database', '2026-02-01')");
            var screen = new InstallScreen();

            RunUpdate(screen);

            Assert.False(InstallScreen.ErrorState, InstallScreen.Error);
            Assert.True(screen.RESTOREDDATA);
            Assert.Equal(new[] { "live customer" }, Query("practice", "select name from customers"));
            Assert.Equal(new[] { "11.02" }, Query("practice", "select top 1 Version from version where Descript = 'Database' order by lastupdate desc"));
            // Only a pmu script is added, so the CheckMaster version in practice stays at the
            // 11.01 it received from live.
            Assert.Equal(new[] { "11.01" }, Query("practice", "select top 1 Version from version where Descript = 'CheckMaster' order by lastupdate desc"));
            Assert.Equal(new[] { "0" }, Query("pawnmaster", "select count(*) from loans"));
        }

        /// <summary>
        /// In both cases the failing script runs after the 1102 pmu script has already created
        /// loans. The first case uses a later pmu folder and the second a cmu script.
        /// </summary>
        [Theory]
        [InlineData(false, "1103", "pmu1103.a001.Checkbook.sql")]
        [InlineData(true, "1102", "cmu1102.a001.Checks.sql")]
        public void FailedScriptIsRolledBackFromTheBackup(bool checkMaster, string version, string failingScript)
        {
            Server("11.01", "11.01", "11.01", "11.01");
            Script(false, "1102", "pmu1102.a001.Loans.sql", "create table loans (id int)\r\nGO\r\ninsert into version values ('11.02', 'Database', '2026-02-01')");
            // The checkbook table is never created, so this insert fails with the invalid object
            // name message.
            Script(checkMaster, version, failingScript, "insert into checkbook values (1)");
            var screen = new InstallScreen();

            RunUpdate(screen);

            Assert.True(InstallScreen.ErrorState);
            Assert.Contains(failingScript, InstallScreen.Error);
            Assert.Contains("Invalid object name 'checkbook'", InstallScreen.Error);
            // sortedDT still holds the script rows after the error is raised.
            Assert.NotEmpty(screen.sortedDT.Rows.Cast<System.Data.DataRow>());
            // The loans table still exists before rollback, which shows the failure alone does not
            // undo the scripts that ran earlier.
            Assert.Equal(new[] { "1" }, Query("pawnmaster", "select count(*) from sqlite_master where name = 'loans'"));

            // The rollback worker runs on the same screen, so it uses the backup path and files
            // left by the failed update.
            RunRollBack(screen);

            Assert.True(InstallScreen.RollBackFilesSuccess);
            Assert.True(InstallScreen.RollBackSqlSuccess);
            Assert.Empty(Query("pawnmaster", "select name from sqlite_master where name = 'loans'"));
            Assert.Equal(new[] { "11.01" }, Query("pawnmaster", "select top 1 Version from version where Descript = 'Database' order by lastupdate desc"));
            Assert.Equal("old pm", File.ReadAllText(Path.Combine(Install, "pm.exe")));
            Assert.Equal("custom work", File.ReadAllText(Path.Combine(Install, "Custom", "work.txt")));
        }

        [Theory]
        [InlineData("7.05", "11.01", "Cannot update Pawnmaster version earlier than 8.01")]
        [InlineData("11.01", "7.05", "Cannot update CheckMaster version earlier than 8.01")]
        public void VersionBelow801IsRefused(string pm, string cm, string message)
        {
            // Live and practice get the same versions, so only the version under test is below
            // 8.01. The refusal must come before any script runs or any file is copied.
            Server(pm, cm, pm, cm);
            Script(false, "1102", "pmu1102.a001.Loans.sql", "create table loans (id int)");
            var screen = new InstallScreen();

            RunUpdate(screen);

            Assert.True(screen.TooEarlyVersion);
            Assert.True(InstallScreen.ErrorState);
            Assert.Equal(message, InstallScreen.Error);
            Assert.Empty(Query("pawnmaster", "select name from sqlite_master where name = 'loans'"));
            Assert.Equal("old pm", File.ReadAllText(Path.Combine(Install, "pm.exe")));
        }
    }
}

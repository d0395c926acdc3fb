/*
 * Checks the station path of the updater, where no databases are set up. The first test calls the
 * steps one at a time in the worker's order, so later steps find the backup folder and the saved
 * custom work made by earlier ones. The other tests run the whole worker or a single step, and
 * check how a failure shows in ErrorState, Error and the log file.
 */
using System;
using System.IO;
using CSharpUpdater;
using Xunit;

[assembly: CollectionBehavior(DisableTestParallelization = true)]

namespace CSharpUpdater.Tests
{
    public class StationUpdateTests : UpdaterTestBase
    {
        [Fact]
        public void StationStepsBackUpCopyTheNewFilesAndBringBackTheListedReports()
        {
            string package = Package, station = Install;
            // FILES.TXT names the reports to keep. It includes a blank line and MISSING.FRX, which
            // the station lacks, and neither may stop the steps.
            Write(Path.Combine(package, "FILES.TXT"), "R100.FRX\r\n\r\nMISSING.FRX\r\n");
            Write(Path.Combine(package, "FILEUPDATES", "pm.exe"), "new pm");
            Write(Path.Combine(package, "FILEUPDATES", "_REPORTS", "R100.FRX"), "new R100");
            Write(Path.Combine(package, "FILEUPDATES", "_REPORTS", "R200.FRX"), "new R200");
            Write(Path.Combine(station, "pm.exe"), "old pm");
            Write(Path.Combine(station, "Custom", "work.txt"), "custom work");
            Write(Path.Combine(station, "_REPORTS", "R100.FRX"), "customized R100");
            Write(Path.Combine(station, "_REPORTS", "R200.FRX"), "old R200");

            var screen = new InstallScreen();

            // The steps in the order Bgw_DoWork calls them for a station.
            screen.CheckFolderPaths();
            screen.CheckStationOrServer();
            screen.CreateBackupDir();
            screen.BackupPMFiles();
            screen.CreateCustomFolder();
            screen.CustomWorkSave();
            Assert.Contains("pmcustomsave ran", File.ReadAllText(Path.Combine(station, "pmcustomsave.log")));
            Assert.Equal("Station", InstallScreen.StationOrServer);
            screen.CopyOverNewVersionFiles();
            screen.CustomWorkRecover();
            Assert.Contains("pmcustomretrieve ran", File.ReadAllText(Path.Combine(station, "pmcustomretrieve.log")));
            screen.CustomerWorkRecover2Files();

            Assert.False(InstallScreen.ErrorState, InstallScreen.Error);
            string backup = InstallScreen.BackupPath.Replace('\\', '/');
            // The backup folder sits directly under the support folder of the install directory.
            Assert.Equal(Path.Combine(station, "support"), Path.GetDirectoryName(backup));
            Assert.Equal("old pm", File.ReadAllText(Path.Combine(backup, "pm.exe")));
            Assert.Equal("custom work", File.ReadAllText(Path.Combine(backup, "Custom", "work.txt")));
            Assert.Equal("customized R100", File.ReadAllText(Path.Combine(backup, "_REPORTS", "R100.FRX")));
            // After the steps, the custom work file exists only in the backup.
            Assert.False(File.Exists(Path.Combine(station, "Custom", "work.txt")));
            Assert.Equal("new pm", File.ReadAllText(Path.Combine(station, "pm.exe")));
            // R100 is listed in FILES.TXT, so the customized copy comes back. R200 is not listed,
            // so the package version stays.
            Assert.Equal("customized R100", File.ReadAllText(Path.Combine(station, "_REPORTS", "R100.FRX")));
            Assert.Equal("new R200", File.ReadAllText(Path.Combine(station, "_REPORTS", "R200.FRX")));
        }

        [Fact]
        public void StationWhoseCustomWorkCannotBeSavedKeepsItsProgramFiles()
        {
            // Without pmcustomsave.exe the save step fails, and the worker must stop before it
            // copies any program files.
            File.Delete(Path.Combine(Package, "pmcustomsave.exe"));
            Write(Path.Combine(Package, "FILES.TXT"), "");
            Write(Path.Combine(Package, "FILEUPDATES", "pm.exe"), "new pm");
            Write(Path.Combine(Install, "pm.exe"), "old pm");

            RunUpdate(new InstallScreen());

            Assert.True(InstallScreen.ErrorState);
            Assert.Contains("Issue in CustomWorkSave()", InstallScreen.Error);
            Assert.Equal("old pm", File.ReadAllText(Path.Combine(Install, "pm.exe")));
        }

        [Fact]
        public void FailingStepWritesItsErrorToTheLogUnderCurDir()
        {
            // Pointing SqlBackupDir at a folder that does not exist makes CheckForBackupFiles
            // fail.
            InstallScreen.SqlBackupDir = Path.Combine(Root, "nothing-here");
            var screen = new InstallScreen();

            screen.CheckForBackupFiles();

            Assert.True(InstallScreen.ErrorState);
            string[] logs = Directory.GetFiles(Path.Combine(Package, "Log"), "*.txt");
            Assert.Single(logs);
            // The failing step writes a single log file under the Log folder of CurDir, named with
            // fourteen digits.
            Assert.Matches(@"^\d{14}\.txt$", Path.GetFileName(logs[0]));
            Assert.Contains("Backup was not successfully found", File.ReadAllText(logs[0]));
        }
    }
}

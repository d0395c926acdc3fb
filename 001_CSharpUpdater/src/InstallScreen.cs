using System.Data.SqlClient;
using System.Windows.Forms;
using System.Data;
using System;
using System.Linq;
using System.IO;
using System.Diagnostics;
using System.ComponentModel;

namespace CSharpUpdater
{
    /// <summary>
    /// Bgw runs the whole update and Bgw2 runs the rollback. The steps share static fields and
    /// report failure by setting Error and ErrorState instead of throwing, and most steps check
    /// ErrorState before doing anything.
    /// </summary>
    public class InstallScreen : Form
    {
        public bool TooEarlyVersion = false;
        public bool SameVersionPM = false;
        public bool SameVersionCM = false;

        public static bool RegKeyFound = false;
        public static string CurrentPracticeVersionPM ;
        public static string CurrentPracticeVersionCM ;
        public bool RESTOREDDATA = false;
        public static string CurrentStatus;
        public static string StationOrServer;
        public static string FolderPath;
        public static string Error;
        public static string CurrentPMVersion;
        public static string CurrentCMVersion;
        public bool failedfolderpath;
        private int PMOpenloopcounter = 0;
        public static bool ErrorState = false;
        /// <summary>
        /// CurDir is captured once, when the class is first used. Later SetCurrentDirectory calls
        /// therefore do not move where the updater finds VERSIONSPM.CSV, PMUPDATE, FILEUPDATES and
        /// its Log folder.
        /// </summary>
        public static string CurDir = Directory.GetCurrentDirectory();
        public static string OfficePhone = "555-555-0100";
        public static bool AlreadyOnLatestPM = false;
        public static bool AlreadyOnLatestCM = false;
        public bool PMOpen = true;
        public static string BackupDir;
        public DataRow FinalRow;

        public DataTable Dt = new DataTable();
        public DataTable SqlUpdateScripts = new DataTable();
        public DataTable VersionsToUpdate = new DataTable();
        public DataTable sortedDT = new DataTable();
        public string connection;
        public int trycounter = 0;
        public static string SourceFolderName;
        public static string BackupPath = null;
        public static bool RollBackFilesSuccess;
        public static bool RollBackSqlSuccess;
        public bool GoodBackup = false;
        public static string FolderToParse;
        public static int ParsedFoldernumber;
        public static int LengthOfWebUpdateLocation;
        public DataRow DR;
        public static int HoldThisnumber;
        public static string SqlBackupDir;

        public static string VersionUpdatingTo = null;
        /// <summary>
        /// SqlCommand does not understand the GO batch separator, so each script is cut into
        /// batches at a GO that begins or ends a line. For "CREATE VIEW v ...\r\nGO\r\nGRANT ..."
        /// the split yields "CREATE VIEW v ..." and "\r\nGRANT ...".
        /// </summary>
        string[] stringSeparators = new string[] { "GO\r\n", "\r\nGO" };
        public static string LastVersion;
        public static bool LetterUpdate = false;
        private System.ComponentModel.IContainer components;
        internal System.Windows.Forms.PictureBox PictureBox1;
        internal System.Windows.Forms.Label UpdateTextBox;
        internal System.Windows.Forms.ProgressBar ProgressBar;
        private System.Windows.Forms.FolderBrowserDialog folderBrowserDialog1;
        private System.Windows.Forms.Label label1;
        private System.ComponentModel.BackgroundWorker Bgw;
        private System.ComponentModel.BackgroundWorker Bgw2;

        public InstallScreen()
        {
            InitializeComponent();
        }


        private void InstallScreen_Load(object sender, EventArgs e)
        {

        }

        //This function is used to check if this system is a station or a server. We find this out by checking for the presence of the _data folder)
        public void CheckStationOrServer()
        {
            try
            {
                // A folder with _data is treated as a server. Stations lack it and never get
                // database updates.
                if (Directory.Exists(FolderPath + @"\_data"))
                {
                    StationOrServer = "Server";
                }
                else
                {
                    StationOrServer = "Station";
                }
            }
            catch
            {
                ErrorState = true;
                Error = "Problem with installation directory";
                WriteToErrorLog();
            }
            // PMOpen starts true, so the process check always runs at least once.
            // PMOpenloopcounter is a field and survives the recursive calls below. The first
            // sighting of pm asks the user to close it, the second offers to kill it, and later
            // passes just poll until no pm process remains. A returning recursive call has set
            // PMOpen false, so this loop ends too.
            while (PMOpen == true)
            {
                PMOpenloopcounter += 1;
                Process[] pname = Process.GetProcessesByName("pm");
                if (pname.Length == 0)
                {
                    PMOpen = false;
                }
                else
                {
                    PMOpen = true;
                }
                if (PMOpenloopcounter == 1)
                {
                    if (PMOpen == true)
                    {
                        DialogResult dr = MessageBox.Show("It looks like PawnMaster is open. Please close it, then hit OK. Hitting cancel will close the Smart Updater.", "Pawnmaster Open", MessageBoxButtons.OKCancel);
                        PMOpen = true;
                        if (dr == DialogResult.Cancel)
                        { Application.Exit(); }
                        else
                        { CheckStationOrServer(); }
                    }
                }
                if (PMOpenloopcounter == 2)
                {
                    if (PMOpen == true)
                    {
                        if (MessageBox.Show("It looks like PawnMaster is still open. Do you want the Smart Updater to close it?  Hitting cancel will close the Smart Updater.", "PawnMaster Open", MessageBoxButtons.OKCancel) == DialogResult.Cancel)
                        { Application.Exit(); }
                        else
                        {
                            foreach (Process p in Process.GetProcessesByName("pm"))
                            {
                                p.Kill();
                            }

                            CheckStationOrServer();
                        }
                    }
                }
            }

        }

        //Check Current Version of Pawnmaster from the live database
        public void CheckCurrentVersionOfPM()
        {
            if (!ErrorState)
            {
                try
                {
                    using (SqlConnection cn = new SqlConnection())
                    {
                        cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["PawnMaster"].ConnectionString;
                        cn.Open();
                        // This takes the Version of the most recently updated 'Database' row. With
                        // no row, CurrentPMVersion keeps its earlier value, which is null on the
                        // first call.
                        using (SqlCommand cmdInsert = new SqlCommand("select top 1 Version from version where Descript = 'Database' order by lastupdate desc", cn))
                        {
                            cmdInsert.Connection = cn;
                            cmdInsert.CommandTimeout = 30;
                            cmdInsert.ExecuteNonQuery();
                            using (SqlDataReader SRSelectAct = cmdInsert.ExecuteReader())
                            {
                                if (SRSelectAct.HasRows == true)
                                {
                                    while (SRSelectAct.Read())
                                    {
                                        CurrentPMVersion = SRSelectAct[0].ToString().Trim();
                                    }
                                }
                                cn.Close();
                            }
                        }
                    }
                }
                catch (Exception x)
                {
                    Error = "Failed to query current version of PM from DB in: CheckCurrentVersionOfPM() - Details " + x.ToString();
                    ErrorState = true;
                    WriteToErrorLog();
                }
            }
        }

        //Check Current Version of Checkmaster from the live database
        public void CheckCurrentVersionOfCM()
        {
            if (!ErrorState)
            {
                try
                {
                    using (SqlConnection cn = new SqlConnection())
                    {
                        cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["PawnMaster"].ConnectionString;
                        cn.Open();
                        // This takes the Version of the most recently updated 'CheckMaster' row.
                        using (SqlCommand cmdInsert = new SqlCommand("select top 1 Version from version where Descript = 'CheckMaster' order by lastupdate desc", cn))
                        {
                            cmdInsert.Connection = cn;
                            cmdInsert.CommandTimeout = 30;
                            cmdInsert.ExecuteNonQuery();
                            using (SqlDataReader SRSelectAct = cmdInsert.ExecuteReader())
                            {
                                if (SRSelectAct.HasRows == true)
                                {
                                    while (SRSelectAct.Read())
                                    {
                                        CurrentCMVersion = SRSelectAct[0].ToString().Trim();
                                    }
                                }
                                cn.Close();
                            }
                        }
                    }
                }
                catch (Exception x)
                {
                    Error = "Failed to query current version of PM from DB in: CheckCurrentVersionOfPM() - Details " + x.ToString();
                    ErrorState = true;
                    WriteToErrorLog();
                }
            }
        }

        //This is to check the system for potential locations for the installation path of Pawnmaster
        public void CheckFolderPaths()
        {

            if (!ErrorState)
            {
                try
                {
                    trycounter = trycounter + 1;
                    // The first existing folder in this list wins. If none is found on the first
                    // run, FolderPath stays null with no error set, and Bgw_RunWorkerCompleted
                    // asks the user for a folder and reruns the worker.
                    if (FolderPath == null)
                    {
                        if (Directory.Exists(@"C:\Pawnmaster"))
                        { FolderPath = @"C:\Pawnmaster"; }
                        else if (Directory.Exists(@"C:\CHECKMASTER"))
                        { FolderPath = @"C:\CHECKMASTER"; }
                        else if (Directory.Exists(@"C:\WINDOWS\_REPORTS"))
                        { FolderPath = @"C:\WINDOWS\_REPORTS"; }
                        else if (Directory.Exists(@"C:\Buysell"))
                        { FolderPath = @"C:\Buysell"; }
                        else if (Directory.Exists(@"C:\Buysellplus"))
                        { FolderPath = @"C:\Buysellplus"; }
                        else if (Directory.Exists(@"C:\LIQUORTRACKS"))
                        { FolderPath = @"C:\LIQUORTRACKS"; }
                        else if (Directory.Exists(@"C:\ADVANCEMASTER"))
                        { FolderPath = @"C:\ADVANCEMASTER"; }

                    }

                    // On the second try, which is the user's own pick, the folder must contain
                    // _data. Picking a station folder therefore ends in failedfolderpath.
                    if (FolderPath == null || trycounter == 2)
                    {
                        if (!Directory.Exists(FolderPath + @"\_data") && trycounter == 2)
                        {
                            failedfolderpath = true;
                            Error = "_data folder not found in specified folder." + FolderPath;
                            ErrorState = true;
                            WriteToErrorLog();
                        }
                    }
                }

                catch (Exception x)
                {
                    Error = "Unable to locate PawnMaster installation directory in CheckFolderPaths() - Details: " + x.ToString();
                    ErrorState = true;
                    WriteToErrorLog();
                }
            }
        }

        //This function is going to create a backup directory in the support folder of Pawnmaster - this is done as a station or server
        public void CreateBackupDir()
        {

            if (!ErrorState)
            {
                try
                {
                    // The timestamp down to the second keeps each run's backup folder separate.
                    BackupDir = Directory.CreateDirectory(FolderPath + @"\support\" + DateTime.Now.ToString("MMddyyyy - HHmmss") + "-UpgradeBackup").Name;
                    BackupPath = FolderPath + @"\support\" + BackupDir;
                    if (StationOrServer == "Server")
                    { Directory.CreateDirectory(BackupPath + @"\SQLBACKUP"); }
                }
                catch (Exception x)
                {
                    ErrorState = true;
                    Error = "Failed to create folder in CreateBackupDir() - Details: " + x.ToString();
                    WriteToErrorLog();
                }
            }
        }

        //This function backs up the non sql based files of PawnMaster - is done via station or server
        public void BackupPMFiles()
        {
            try
            {

                foreach (string dirPath in Directory.GetDirectories(FolderPath, "*", SearchOption.AllDirectories))
                {
                    // Paths containing SUPPORT are skipped so the backup folder, which lives under
                    // support, is not copied into itself.
                    if (dirPath.ToUpper().Contains("CUSTOM") || dirPath.ToUpper().Contains("_REPORTS"))
                    {
                        if (!dirPath.ToUpper().Contains("SUPPORT"))
                        {
                            Directory.CreateDirectory(dirPath.Replace(FolderPath, BackupPath));
                        }
                    }

                }

                foreach (string newPath in Directory.GetFiles(FolderPath, "*.*", SearchOption.AllDirectories))
                {
                    // Only files whose direct parent is CUSTOM or _REPORTS are copied. A file in
                    // _REPORTS\sub gets its folder created above but is not copied.
                    if (Directory.GetParent(newPath).Name.ToUpper() == "CUSTOM" || Directory.GetParent(newPath).Name.ToUpper() == "_REPORTS")
                    {
                        if (!newPath.ToUpper().Contains("SUPPORT"))
                        {
                            File.Copy(newPath, newPath.Replace(FolderPath, BackupPath), true);
                        }
                    }
                }
                // Top-level files go to the backup root, which is where PoliceFileRecover and
                // RollBackFiles look for them. Files with PMCUSTOM in the path are left out.
                foreach (string newPath in Directory.GetFiles(FolderPath, "*.*", SearchOption.TopDirectoryOnly))
                {
                    if (!newPath.ToUpper().Contains("PMCUSTOM"))
                    {
                        File.Copy(newPath, newPath.Replace(FolderPath, BackupPath), true);
                    }
                }

            }
            catch (Exception x)
            {
                // This catch does not write the log. Bgw_DoWork writes Error once it sees
                // ErrorState set.
                Error = "Issue Backing up PM Files -- Details: " + x.ToString();
                ErrorState = true;
            }
        }

        //This function backs up the sql based files of Pawnmaster - is only done via server
        public void BackupSQLDB()
        {
            // SqlBackupDir is set on every call, and CheckForBackupFiles and RestoreToPractice
            // read it, so this must run before them.
            SqlBackupDir = BackupPath + @"\SQLBACKUP";
            try
            {
                using (SqlConnection cn = new SqlConnection())
                {
                    cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["PawnMaster"].ConnectionString;
                    cn.Open();
                    // The pawnmaster backup uses INIT, so it overwrites the file and becomes
                    // backup set 1. Audit is appended to the same file with NOINIT as set 2, and
                    // pm_Picts goes to its own file as set 1. RollBackSqlData and
                    // RestoreToPractice pick sets by these positions, so the order of the three
                    // statements and their INIT/NOINIT options must stay as they are.
                    using (SqlCommand cmdInsert = new SqlCommand("BACKUP DATABASE pawnmaster TO DISK = @BackupPathPawnMaster WITH INIT "
                            + "BACKUP DATABASE audit TO DISK = @BackupPathPawnMaster WITH NOINIT "
                            + "BACKUP DATABASE pm_Picts TO DISK = @BackupPathPmPicts WITH INIT", cn))
                    {
                        cmdInsert.Parameters.AddWithValue("@BackupPathPawnMaster", SqlBackupDir + @"\pmDatabak.dat");
                        cmdInsert.Parameters.AddWithValue("@BackupPathPmPicts", SqlBackupDir + @"\pmPICSbak.dat");
                        cmdInsert.Connection = cn;
                        // A timeout of 0 removes the ADO.NET limit, so a large backup is not cut
                        // off after the default 30 seconds.
                        cmdInsert.CommandTimeout = 0;
                        cmdInsert.ExecuteNonQuery();
                    }
                }
            }
            catch (Exception x)
            {
                Error = "Issue with BackupSQLDB()--- Details: " + x.ToString();
                ErrorState = true;
                WriteToErrorLog();
            }
        }

        //This function is just going to make sure that the backup was a success and the tables are where they are supposed to be.
        public void CheckForBackupFiles()
        {
            try
            {
                // Only the presence of the two files is checked, not their contents.
                if ((File.Exists(SqlBackupDir + @"\pmDatabak.dat")) && File.Exists(SqlBackupDir + @"\pmPICSbak.dat"))
                {
                    GoodBackup = true;
                }
                else
                {
                    ErrorState = true;
                    Error = "Backup was not successfully found";
                    WriteToErrorLog();
                }
            }
            catch (Exception x)
            {
                ErrorState = true;
                Error = "Issue in CheckForBackupFiles() Details: " + x.ToString();
                WriteToErrorLog();
            }
        }


        //This entire function is to handle the process of updating Pawnmaster if the system is a server
        //First is checks if this system has the correct database version so that it knows it's either eligible to be updated or not.
        //After determining the version, a practice version check is done, this is to check if the practice database version is also capable of taking
        //the updates. If it's not the proper version (we check for two different things here, version number and if the version numbers are the same.
        //this is because we don't believe any version that does not equal the version number of the system to be eligible for the update.

        public void ServerProcedure()
        {
            try
            {


                if (!ErrorState)
                {
                    CheckCurrentVersionOfPM();
                }

                if (!ErrorState)
                {
                    CheckCurrentVersionOfCM();
                }

                if (!ErrorState)
                {
                    string tempm = CurrentPMVersion.Replace(".", "");
                    string tempc = CurrentCMVersion.Replace(".", "");

                    // "8.01" becomes 801, the lowest version accepted, and "11.02" becomes 1102.
                    // Only the digits count, so "8.1" would become 81 and be refused. If the
                    // version query found no row, the version is null and Replace throws, which
                    // the outer catch records as ErrorState.
                    if ((Int32.Parse(tempm) < 801))
                    {
                        TooEarlyVersion = true;
                        Error = "Cannot update Pawnmaster version earlier than 8.01";
                        ErrorState = true;
                        WriteToErrorLog();
                    }

                    if ((Int32.Parse(tempc) < 801))
                    {
                        TooEarlyVersion = true;
                        Error = "Cannot update CheckMaster version earlier than 8.01";
                        ErrorState = true;
                        WriteToErrorLog();
                    }

                    CheckPracticeVersionPM();
                    CheckPracticeVersionCM();

                    // Updates go ahead only when the practice database matches the live one for
                    // both products. Otherwise the practice databases are overwritten from a fresh
                    // live backup and the whole procedure runs again.
                    if ((CurrentPracticeVersionPM == CurrentPMVersion) && (CurrentPracticeVersionCM == CurrentCMVersion))
                    {
                        SameVersionPM = true;
                        SameVersionCM = true;
                        CurrentStatus = "Finding new PawnMaster versions available...";
                        // On the pass after RestoreToPractice this 3 is skipped because the
                        // restore branch already reported it, which keeps the total the same.
                        if (RESTOREDDATA == false)
                        { Bgw.ReportProgress(3); }

                        FindVersionsToUpdatePM();

                        if (AlreadyOnLatestPM == false && ErrorState == false)
                        {

                            CurrentStatus = "Backing up Sql database...";
                            Bgw.ReportProgress(10);
                            // RestoreToPractice sets GoodBackup, so the pass after it does not
                            // back up again. In the same way, the CheckMaster step reuses a backup
                            // already taken for PawnMaster.
                            if (GoodBackup == false)
                            {
                                BackupSQLDB();
                                CheckForBackupFiles();
                            }


                            if (GoodBackup == true && AlreadyOnLatestPM == false && ErrorState == false)
                            {
                                CurrentStatus = "Preparing to run PawnMaster Sql updates...";
                                Bgw.ReportProgress(5);
                                PrepareSqlScriptsPM();
                                CurrentStatus = "Running PawnMaster Sql updates...";
                                Bgw.ReportProgress(15);
                                RunSqlScriptsPM();
                                CurrentStatus = "Finding new CheckMaster versions available...";
                                Bgw.ReportProgress(5);
                            }
                        }

                        if (ErrorState == false)
                        {
                            FindVersionsToUpdateCM();
                        }
                        if (AlreadyOnLatestCM == false && ErrorState == false)
                        {

                            if (GoodBackup == false)
                            {
                                BackupSQLDB();
                                CheckForBackupFiles();
                            }


                            if (GoodBackup == true && AlreadyOnLatestCM == false && ErrorState == false)
                            {
                                CurrentStatus = "Preparing to run CheckMaster Sql updates...";
                                Bgw.ReportProgress(10);
                                PrepareSqlScriptsCM();
                                CurrentStatus = "Running CheckMaster Sql updates...";
                                Bgw.ReportProgress(10);
                                RunSqlScriptsCM();
                            }
                        }

                        // An already-current server reports 20 in Bgw_DoWork, then 3 and 65 here,
                        // 88 in all. A full update reports 3+10+5+15+5+10+10+10 = 68 in this
                        // procedure, also 88 with the 20.
                        if (AlreadyOnLatestCM == true && AlreadyOnLatestPM == true)
                        {
                            CurrentStatus = "Updating program files...";
                            Bgw.ReportProgress(65);
                        }
                        else
                        {
                            CurrentStatus = "Updating program files...";
                            Bgw.ReportProgress(10);
                        }
                        // The exe timestamps are compared only when a product has no newer version
                        // folder, which picks up a re-issued build of the same version.
                        if (AlreadyOnLatestPM == true || AlreadyOnLatestCM == true)
                        {
                            CheckLetterVersion();
                        }
                    }

                    else
                    {
                        CurrentStatus = "Resolving issue with practice system... This may take a few minutes.";
                        Bgw.ReportProgress(3);
                        RESTOREDDATA = true;
                        RestoreToPractice();

                        ServerProcedure();
                    }


                }
            }

            catch (Exception x)
            {
                Error = "General Error in Server procedure - Details: " + x.ToString();
                ErrorState = true;
                WriteToErrorLog();
            }
        }

        //Writes to a contained error log in the updater
        public void WriteToErrorLog()
        {
            try
            {
                if (!Directory.Exists(CurDir + @"\Log"))
                {
                    Directory.CreateDirectory(CurDir + @"\Log");
                }
                string date = DateTime.Now.ToString("yyyyMMddHHmmss");
                // File names are per second. Two errors in the same second share one file, and
                // File.Create empties it first, so only the later message remains. DateTime.Today
                // stamps the date with a midnight time.
                File.Create(CurDir + @"\Log\" + date + ".txt").Close();
                StreamWriter logFile = new StreamWriter(CurDir + @"\Log\" + date + ".txt", true);
                logFile.WriteLine(DateTime.Today + " - " + Error);
                logFile.Close();
            }
            catch (Exception)
            {
                MessageBox.Show("Failed to Write To Error Log. Please contact Contoso technical support at " + OfficePhone);
            }
        }


        //This is the process for going through the update directory and seeing if there any versions available to update to.
        public void FindVersionsToUpdatePM()
        {
            if (!ErrorState)
            {
                try
                {
                    // Dt and VersionsToUpdate start with no columns and get them only here.
                    // FindVersionsToUpdateCM reuses both tables after clearing their rows, so this
                    // PawnMaster pass must run first.
                    Dt.Columns.Add("Version");


                    StreamReader streamReader = new StreamReader(CurDir + "\\VERSIONSPM.CSV");
                    string[] separatingStrings = { "\r\n" };
                    // Lines are split on CRLF only. Blank lines are skipped below, but a file with
                    // bare LF line endings arrives as one line and fails Int32.Parse.
                    string[] TextInput = streamReader.ReadToEnd().Split(separatingStrings, StringSplitOptions.None);
                    streamReader.Close();
                    foreach (string word in TextInput)
                    {
                        if (word.Trim() != "")
                        {
                            DR = Dt.NewRow();
                            Dt.Rows.Add(word);
                        }
                    }

                    int currentnum; int practicenum;
                    CurrentPMVersion = CurrentPMVersion.Replace(".", "");
                    CurrentPracticeVersionPM = CurrentPracticeVersionPM.Replace(".", "");
                    // The dots are stripped from the static version fields in place, so "8.01"
                    // becomes "801" here and stays that way. The Replace in RunSqlScriptsPM then
                    // changes nothing. CSV lines are not stripped, so each must be digits only,
                    // for example "1102".
                    currentnum = int.Parse(CurrentPMVersion);
                    practicenum = int.Parse(CurrentPracticeVersionPM);
                    VersionsToUpdate.Columns.Add("Version");

                    foreach (DataRow DR in Dt.Rows)
                    {
                        string currentRow = DR[0].ToString();
                        int currentversion = Int32.Parse(currentRow);
                        if (currentversion > currentnum || currentversion > practicenum)
                        {
                            VersionsToUpdate.Rows.Add(currentRow);
                        }
                    }
                    if (VersionsToUpdate.Rows.Count == 0)
                    { AlreadyOnLatestPM = true; }

                }
                catch (Exception x)
                {
                    ErrorState = true;
                    Error = "Issue with FindVersionsToUpdate() Details: " + x.ToString();
                    WriteToErrorLog();

                }
            }
        }


        //This is the process for going through the update directory and seeing if there any versions available to update to.
        public void FindVersionsToUpdateCM()
        {
            if (!ErrorState)
            {
                try
                {

                    // Rows left from the PawnMaster pass are cleared so CheckMaster versions are
                    // not mixed with them. The columns are kept.
                    VersionsToUpdate.Rows.Clear();
                    sortedDT.Rows.Clear();
                    Dt.Rows.Clear();

                    StreamReader streamReader = new StreamReader(CurDir + "\\VERSIONSCM.CSV");
                    string[] separatingStrings = { "\r\n" };
                    string[] TextInput = streamReader.ReadToEnd().Split(separatingStrings, StringSplitOptions.None);
                    streamReader.Close();
                    foreach (string word in TextInput)
                    {
                        if (word.Trim() != "")
                        {
                            DR = Dt.NewRow();
                            Dt.Rows.Add(word);
                        }
                    }

                    int currentnum; int practicenum;
                    CurrentCMVersion = CurrentCMVersion.Replace(".", "");
                    CurrentPracticeVersionCM = CurrentPracticeVersionCM.Replace(".", "");
                    currentnum = int.Parse(CurrentCMVersion);
                    practicenum = int.Parse(CurrentPracticeVersionCM);

                    foreach (DataRow DR in Dt.Rows)
                    {
                        string currentRow = DR[0].ToString();
                        int currentversion = Int32.Parse(currentRow);
                        if (currentversion > currentnum || currentversion > practicenum)
                        {
                            VersionsToUpdate.Rows.Add(currentRow);
                        }
                    }
                    if (VersionsToUpdate.Rows.Count == 0)
                    { AlreadyOnLatestCM = true; }


                }
                catch (Exception x)
                {
                    ErrorState = true;
                    Error = "Issue with FindVersionsToUpdate() Details: " + x.ToString();
                    WriteToErrorLog();
                    this.Hide();
                    ErrorForm ef = new ErrorForm();
                    ef.Show();
                    MessageBox.Show("There was a problem updating Pawnmaster. Please call technical support for further help at " + OfficePhone);

                }
            }
        }

        //This function is used to determine if there is a change in a letter file(exe), if a letter update is detected it copies the new files and sets LetterUpdate
        public void CheckLetterVersion()
        {
            // File.GetLastWriteTime returns an early fixed time for a missing file instead of
            // throwing. A missing installed exe therefore always counts as older, and a missing
            // update exe never counts as newer. If both exes are newer, the files are copied
            // twice.
            DateTime installedPmTime = System.IO.File.GetLastWriteTime(FolderPath + @"\pm.exe");
            DateTime updatePmTime = System.IO.File.GetLastWriteTime(CurDir + @"\FILEUPDATES\pm.exe");
            if (updatePmTime > installedPmTime)
            {
                CopyOverNewVersionFiles();
                LetterUpdate = true;
            }
            DateTime installedCmTime = System.IO.File.GetLastWriteTime(FolderPath + @"\cm.exe");
            DateTime updateCmTime = System.IO.File.GetLastWriteTime(CurDir + @"\FILEUPDATES\cm.exe");
            if (updateCmTime > installedCmTime)
            {
                CopyOverNewVersionFiles();
                LetterUpdate = true;
            }

        }

        //This function if simply checking the practice specific database version of Pawnmaster
        public void CheckPracticeVersionPM()
        {
            if (!ErrorState)
            {
                try
                {
                    using (SqlConnection cn = new SqlConnection())
                    {
                        cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Practice"].ConnectionString;
                        cn.Open();
                        // Without a CommandTimeout, the ADO.NET default of 30 seconds applies.
                        using (SqlCommand cmdInsert = new SqlCommand("select top 1 Version from version where Descript = 'Database' order by lastupdate desc", cn))
                        {
                            cmdInsert.Connection = cn;
                            cmdInsert.ExecuteNonQuery();
                            using (SqlDataReader SRSelectAct = cmdInsert.ExecuteReader())
                            {
                                if (SRSelectAct.HasRows == true)
                                {
                                    while (SRSelectAct.Read())
                                    {
                                        CurrentPracticeVersionPM = SRSelectAct[0].ToString().Trim();
                                    }
                                }
                                cn.Close();
                            }
                        }
                    }
                }
                catch (Exception x)
                {
                    Error = "Failed to query current version of PM from DB in: CheckCurrentVersionOfPM() - Details " + x.ToString();
                    ErrorState = true;
                    WriteToErrorLog();
                }
            }
        }

        //This function if simply checking the practice specific database version of Checkmaster
        public void CheckPracticeVersionCM()
        {
            if (!ErrorState)
            {
                try
                {
                    using (SqlConnection cn = new SqlConnection())
                    {
                        cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Practice"].ConnectionString;
                        cn.Open();
                        using (SqlCommand cmdInsert = new SqlCommand("select top 1 Version from version where Descript = 'CheckMaster' order by lastupdate desc", cn))
                        {
                            cmdInsert.Connection = cn;
                            cmdInsert.ExecuteNonQuery();
                            using (SqlDataReader SRSelectAct = cmdInsert.ExecuteReader())
                            {
                                if (SRSelectAct.HasRows == true)
                                {
                                    while (SRSelectAct.Read())
                                    {
                                        CurrentPracticeVersionCM = SRSelectAct[0].ToString().Trim();
                                    }
                                }
                                cn.Close();
                            }
                        }
                    }
                }
                catch (Exception x)
                {
                    Error = "Failed to query current version of CM from DB in: CheckCurrentVersionOfCM() - Details " + x.ToString();
                    ErrorState = true;
                    WriteToErrorLog();
                }
            }
        }

        //This function is used to get all of the sql scripts needed prpared to be ran. They are gathered from the version folders that need to be updated. 
        //We are also sorting the data into a new data that is sorted by the update type.
        //Normally updates are named - Pmu0801.a810.CreateView.Sql. We take this and parse out the number of the file and the letter of the fiile (810 and a in the case)
        //The "a" is the letter that would execute before any "b" files and the 810 is the number. This is how we sort
        //the Update scripts after they are added to the SqlUpdateScripts data table.
        public void PrepareSqlScriptsPM()
        {
            try
            {
                SqlUpdateScripts.Columns.Add("Name");
                SqlUpdateScripts.Columns.Add("Letter");
                SqlUpdateScripts.Columns.Add("Number");
                SqlUpdateScripts.Columns.Add("Version");


                foreach (DataRow DR in VersionsToUpdate.Rows)
                {
                    LastVersion = "";
                    string CurrentRow = DR[0].ToString();
                    foreach (string sFile in System.IO.Directory.GetFiles(CurDir + @"\PMUPDATE\" + CurrentRow, "*.*", SearchOption.TopDirectoryOnly))
                    {
                        if (sFile.Substring(sFile.Length - 3, 3).ToUpper().Trim() == "SQL")
                        {
                            string name = new System.IO.FileInfo(sFile).Name;
                            int decimalfound = name.IndexOf(".");
                            string letter;
                            string number;
                            // For "Pmu0801.a810.CreateView.Sql" the first dot is at index 7, so
                            // the letter is the character at 8 ("a") and the number is the three
                            // characters from 9 ("810"). A name with fewer than four characters
                            // after its first dot throws here, and the catch turns that into
                            // ErrorState.
                            letter = name.Substring((decimalfound + 1), 1);
                            number = name.Substring((decimalfound + 2), 3);
                            SqlUpdateScripts.Rows.Add(name, letter, number, CurrentRow);
                        }
                    }
                }


                // All four columns are untyped, so the sort is textual. The fixed three-digit
                // number keeps it in numeric order: within one version a005 runs before a810, and
                // every "a" script runs before any "b" script. Version folder names are compared
                // as text too, so they need the same width to sort in version order.
                DataView dataView = SqlUpdateScripts.DefaultView;
                dataView.Sort = "version asc,Letter asc,Number asc";
                sortedDT = dataView.ToTable();

            }
            catch (Exception x)
            {
                Error = "Failed to prepare Sql scripts on PrepareSqlScriptsPM() - Details: " + x.ToString();
                ErrorState = true;
                WriteToErrorLog();
            }
        }

        //This function will go through and run the sql scripts on their rpespective databases. Instead of running them just sql code talking to the database from C# (will not work), we are
        //going to have to have the code seperated by the "GO" command. Since C# dosen't handle the GO command in a normal fashion (its designed for SQL Server Management Studio), we
        //are going to have to pull the raw code out and break it up by Sql Go commands.
        public void RunSqlScriptsPM()
        {
            string ScriptName = "";
            foreach (DataRow DR in sortedDT.Rows)
            {
                try
                {
                    // Both connections are opened fresh for each script file, so a USE in one file
                    // does not leave the next file pointed at another database.
                    using (SqlConnection cn = new SqlConnection())
                    {
                        cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["PawnMaster"].ConnectionString;
                        cn.Open();
                        using (SqlConnection cnpractice = new SqlConnection())
                        {
                            cnpractice.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Practice"].ConnectionString;
                            cnpractice.Open();
                            ScriptName = DR[0].ToString();
                            string tempversion = DR[3].ToString();
                            string usecommand = "";


                            //Read all lines of the file into a string array, based on the delimiter stringSeparators, an array containing both
                            //the CREATE PROCEDURE statement and the sp_procedure option setting statement is created.
                            string[] SQLSTATEMENT = File.ReadAllText(CurDir + @"\PMUPDATE\" + tempversion + "\\" + ScriptName).Split(stringSeparators, StringSplitOptions.None);
                            foreach (string Batch in SQLSTATEMENT)
                            {
                                /*Since we have 2 db's and we are not in their code at the time we need to skip any Go's in the code to prevent errors.
                                 * here we are doing that and also we are checking for the "use" statements to read the file and parse out if it's
                                 * on the contrary to what we just did. Then if the use is found, we just run the whole script on that database and 
                                 * all of the Go's and everything will be handled via the database selection instead of C# being able to handle it.
                                 */
                                if (!string.IsNullOrEmpty(Batch))
                                {
                                    string Removegos = System.Text.RegularExpressions.Regex.Replace(Batch, "\r\nGO", " ");
                                    Removegos = System.Text.RegularExpressions.Regex.Replace(Batch, "\r\ngo", " ");
                                    Removegos = System.Text.RegularExpressions.Regex.Replace(Removegos, "\tGO ", " ");
                                    // A batch that is only "/" is run on neither database.
                                    if (!(Batch.Trim() == "/"))
                                    {
                                        // A batch that names another database (USE AUDIT, USE
                                        // PAWNMASTER, USE ARCHIVE, [AUDIT] or PM_PICTS) marks the
                                        // whole script as live-only. On the practice connection it
                                        // would switch to those databases and change them instead
                                        // of practice. The mark covers only the remaining batches
                                        // of this script, because earlier batches have already run
                                        // on practice. usecommand is reset for each script.
                                        if (Removegos.ToUpper().Contains("USE AUDIT") || Removegos.ToUpper().Contains("USE PAWNMASTER") || Removegos.ToUpper().Contains("USE ARCHIVE") || Removegos.ToUpper().Contains("[AUDIT]") || Removegos.ToUpper().Contains("PM_PICTS") || Removegos.ToUpper().Contains("USE [PAWNMASTER]"))
                                        { usecommand = ScriptName; }
                                        int tempnum = int.Parse(tempversion.Replace(".", "")); int currentnum = int.Parse(CurrentPMVersion.Replace(".", "")); int practicenum = int.Parse(CurrentPracticeVersionPM.Replace(".", ""));
                                        // For this file only, a tab followed by GO is also blanked
                                        // even without a trailing space.
                                        if (ScriptName == "pmu1100.a110.Signatures.sql")
                                        {
                                            Removegos = System.Text.RegularExpressions.Regex.Replace(Removegos, "\tGO", " ");
                                        }

                                        // Each database gets a script only when its version folder
                                        // is newer than that database's own version. With live at
                                        // 1101, practice at 1100 and folder 1101, the scripts run
                                        // on practice only.
                                        if (tempnum > currentnum)
                                        {
                                            using (SqlCommand cmdTemp = new SqlCommand(Removegos, cn))
                                            {
                                                cmdTemp.Connection = cn;
                                                // A timeout of 0 removes the limit, so a long script
                                                // blocks here instead of failing after 30 seconds.
                                                cmdTemp.CommandTimeout = 0;
                                                cmdTemp.ExecuteNonQuery();
                                            }
                                        }
                                        if (tempnum > practicenum && usecommand != ScriptName)
                                        {
                                            using (SqlCommand cmdTemp = new SqlCommand(Removegos, cnpractice))
                                            {
                                                cmdTemp.Connection = cnpractice;
                                                cmdTemp.CommandTimeout = 0;
                                                cmdTemp.ExecuteNonQuery();
                                            }
                                        }
                                    }
                                }
                            }
                            cnpractice.Close();
                            cn.Close();

                        }
                    }
                }
                catch (Exception x)
                {
                    // These three messages mean an object was already there or is already gone.
                    // The script is treated as applied, its remaining batches are skipped and the
                    // loop moves to the next file. Any other error logs the script name and stops
                    // all remaining scripts.
                    if (x.Message.Contains("Invalid object name 'sys.") || x.Message.Contains("because it does not exist or you do not have permission") || x.Message.Contains("There is already an object named"))
                    { continue; }
                    Error = "Failed to execute SQL scripts on RunSqlScriptsPM() - Script Name: " + ScriptName + " Details:  " + x.ToString();
                    ErrorState = true;
                    WriteToErrorLog();
                    break;
                }
            }

            VersionsToUpdate.Clear();
            SqlUpdateScripts.Clear();

        }

        //This is the same as the function as PrepareSqlScriptsPM except for CheckMaster. The only difference is that we are going to use a different folder path (which resides inside the PM Folder).
        public void PrepareSqlScriptsCM()
        {
            try
            {
                // A new table is built because PrepareSqlScriptsPM already added these columns to
                // the old one, and adding them again would throw DuplicateNameException.
                SqlUpdateScripts = new DataTable();
                SqlUpdateScripts.Columns.Add("Name");
                SqlUpdateScripts.Columns.Add("Letter");
                SqlUpdateScripts.Columns.Add("Number");
                SqlUpdateScripts.Columns.Add("Version");


                foreach (DataRow DR in VersionsToUpdate.Rows)
                {
                    LastVersion = "";
                    string CurrentRow = DR[0].ToString();
                    foreach (string sFile in System.IO.Directory.GetFiles(CurDir + @"\PMUPDATE\CMUpdate\" + CurrentRow, "*.*", SearchOption.TopDirectoryOnly))
                    {
                        if (sFile.Substring(sFile.Length - 3, 3).ToUpper().Trim() == "SQL")
                        {
                            string name = new System.IO.FileInfo(sFile).Name;
                            int decimalfound = name.IndexOf(".");
                            string letter;
                            string number;
                            letter = name.Substring((decimalfound + 1), 1);
                            number = name.Substring((decimalfound + 2), 3);
                            SqlUpdateScripts.Rows.Add(name, letter, number, CurrentRow);
                        }
                    }
                }


                DataView dataView = SqlUpdateScripts.DefaultView;
                dataView.Sort = "version asc,Letter asc,Number asc";
                sortedDT = dataView.ToTable();

            }
            catch (Exception x)
            {
                Error = "Failed to prepare Sql scripts on PrepareSqlScriptsCM() - Details: " + x.ToString();
                ErrorState = true;
                WriteToErrorLog();
            }
        }


        //This functions is pretty much the same as RunSqlScriptsPM except that we are pulling the sql scripts from a different location.
        public void RunSqlScriptsCM()
        {
            string ScriptName = "";
            // The try encloses the whole loop, so no error message is tolerated. The first failing
            // batch ends all remaining CheckMaster scripts.
            try
            {

                foreach (DataRow DR in sortedDT.Rows)
                {
                    using (SqlConnection cn = new SqlConnection())
                    {
                        cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["PawnMaster"].ConnectionString;
                        cn.Open();
                        using (SqlConnection cnpractice = new SqlConnection())
                        {
                            cnpractice.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Practice"].ConnectionString;
                            cnpractice.Open();
                            ScriptName = DR[0].ToString();
                            string tempversion = DR[3].ToString();
                            string usecommand = "";


                            //Read all lines of the file into a string array, based on the delimiter stringSeparators, an array containing both
                            //the CREATE PROCEDURE statement and the sp_procedure option setting statement is created.
                            string[] SQLSTATEMENT = File.ReadAllText(CurDir + @"\PMUPDATE\CMUpdate\" + tempversion + "\\" + ScriptName).Split(stringSeparators, StringSplitOptions.None);
                            foreach (string Batch in SQLSTATEMENT)
                            {
                                /*Since we have 2 db's and we are not in their code at the time we need to skip any Go's in the code to prevent errors.
                                 * here we are doing that and also we are checking for the "use" statements to read the file and parse out if it's
                                 * on the contrary to what we just did. Then if the use is found, we just run the whole script on that database and 
                                 * all of the Go's and everything will be handled via the database selection instead of C# being able to handle it.
                                 */
                                if (!string.IsNullOrEmpty(Batch))
                                {
                                    string Removegos = System.Text.RegularExpressions.Regex.Replace(Batch, "\r\nGO", " ");
                                    Removegos = System.Text.RegularExpressions.Regex.Replace(Batch, "\r\ngo", " ");
                                    Removegos = System.Text.RegularExpressions.Regex.Replace(Removegos, "\tGO ", " ");
                                    if (!(Batch.Trim() == "/"))
                                    {
                                        if (Removegos.ToUpper().Contains("USE AUDIT") || Removegos.ToUpper().Contains("USE PAWNMASTER") || Removegos.ToUpper().Contains("USE ARCHIVE") || Removegos.ToUpper().Contains("[AUDIT]") || Removegos.ToUpper().Contains("PM_PICTS") || Removegos.ToUpper().Contains("USE [PAWNMASTER]"))
                                        { usecommand = ScriptName; }
                                        int tempnum = int.Parse(tempversion.Replace(".", "")); int currentnum = int.Parse(CurrentCMVersion.Replace(".", "")); int practicenum = int.Parse(CurrentPracticeVersionCM.Replace(".", ""));

                                        if (ScriptName == "pmu1100.a110.Signatures.sql")
                                        {
                                            Removegos = System.Text.RegularExpressions.Regex.Replace(Removegos, "\tGO", " ");
                                        }

                                        if (tempnum > currentnum)
                                        {
                                            using (SqlCommand cmdTemp = new SqlCommand(Removegos, cn))
                                            {
                                                cmdTemp.Connection = cn;
                                                cmdTemp.CommandTimeout = 0;
                                                cmdTemp.ExecuteNonQuery();
                                            }
                                        }
                                        if (tempnum > practicenum && usecommand != ScriptName)
                                        {
                                            using (SqlCommand cmdTemp = new SqlCommand(Removegos, cnpractice))
                                            {
                                                cmdTemp.Connection = cnpractice;
                                                cmdTemp.CommandTimeout = 0;
                                                cmdTemp.ExecuteNonQuery();
                                            }
                                        }
                                    }
                                }
                            }
                            cnpractice.Close();
                            cn.Close();

                        }

                    }
                }
            }
            catch (Exception x)
            {
                Error = "Failed to execute SQL scripts on RunSqlScriptsPM() - Script Name: " + ScriptName + " Details:  " + x.ToString();
                ErrorState = true;
                WriteToErrorLog();
            }
        }

        //This function is changing out the updated .exe files as well as custom and report folders.
        public void CopyOverNewVersionFiles()
        {
            try
            {
                //This loop is to copy over the update files
                foreach (string dirPath in Directory.GetDirectories(CurDir + @"\FILEUPDATES\", "*", SearchOption.AllDirectories))
                    Directory.CreateDirectory(dirPath.Replace(CurDir + @"\FILEUPDATES\", FolderPath + @"\"));

                foreach (string newPath in Directory.GetFiles(CurDir + @"\FILEUPDATES\", "*.*", SearchOption.AllDirectories))
                {
                    // Anything with PMCUSTOM in its path is copied only while pmcustom.exe is
                    // absent, and that includes pmcustomsave.exe and pmcustomretrieve.exe. An
                    // existing install keeps its own copies.
                    if (newPath.ToUpper().Contains("PMCUSTOM") && !File.Exists(FolderPath + @"\pmcustom.exe"))
                    {
                        File.Copy(newPath, newPath.Replace(CurDir + @"\FILEUPDATES\", FolderPath + @"\"), true);
                    }
                    else if (!newPath.ToUpper().Contains("PMCUSTOM"))
                    {
                        File.Copy(newPath, newPath.Replace(CurDir + @"\FILEUPDATES\", FolderPath + @"\"), true);
                    }
                }
            }
            catch (Exception x)
            {
                Error = "Issue Replacing Updated Files in CopyOverNewVersionFiles() -- Details: " + x.ToString();
                ErrorState = true;
                WriteToErrorLog();
            }
        }

        //This function is the file portion of the roll back. It will transfer the backed up files back to Pawnmaster.
        public void RollBackFiles()
        {
            try
            {

                foreach (string dirPath in Directory.GetDirectories(BackupPath, "*", SearchOption.AllDirectories))
                {
                    if (!dirPath.ToUpper().Contains("SQLBACKUP"))
                    {
                        Directory.CreateDirectory(dirPath.Replace(BackupPath, FolderPath));
                    }
                }
                foreach (string newPath in Directory.GetFiles(BackupPath, "*.*", SearchOption.AllDirectories))
                {
                    // && binds tighter than ||, so this reads as (PMCUSTOM and no pmcustom.exe) or
                    // (PMUPDATE and no pmupdate.exe).
                    if (newPath.ToUpper().Contains("PMCUSTOM") && !File.Exists(FolderPath + @"\pmcustom.exe") || newPath.ToUpper().Contains("PMUPDATE") && !File.Exists(FolderPath + @"\pmupdate.exe"))
                    {
                        if (!newPath.ToUpper().Contains("FOX") && !newPath.ToUpper().Contains("SQLBACKUP"))
                        {
                            File.Copy(newPath, newPath.Replace(BackupPath, FolderPath), true);
                        }
                    }
                    else if (!newPath.ToUpper().Contains("PMCUSTOM") && !newPath.ToUpper().Contains("PMUPDATE") && !newPath.ToUpper().Contains("FOX") && !newPath.ToUpper().Contains("SQLBACKUP") && !newPath.ToUpper().Contains("DLL"))
                    {
                        // Every other backed-up file is restored, except paths containing FOX,
                        // SQLBACKUP or DLL.
                        File.Copy(newPath, newPath.Replace(BackupPath, FolderPath), true);
                    }
                }
                RollBackFilesSuccess = true;
            }
            catch (Exception x)
            {
                // The SQL restore is attempted from here as well. RollBackFilesSuccess stays
                // false, and Bgw2_RunWorkerCompleted reports that.
                RollBackSqlData();
                Error = "Issue rolling back  installation Files in RollBackFiles() -- Details: " + x.ToString();
                WriteToErrorLog();
            }
        }

        //This function is for rolling back the database. It will drop all database connections that are open. Set the database in single mode so that the 
        //database can be overwritten. Then the databases will be restored from the backups taken at the time of the operation. Then it will set the database
        //back to mutlu mode.
        public void RollBackSqlData()
        {
            try
            {
                int i = 1;
                string SingleUserCommand = "";
                string MultiUserCommand = "";
                string Database = "";
                string BackupFile = "";
                int FileNumber = 0;
                while (i != 4)
                {
                    // FileNumber is the backup set position inside the file. Pawnmaster is set 1
                    // and audit is set 2 of pmDatabak.dat, and pm_picts is set 1 of pmPICSbak.dat,
                    // matching the order BackupSQLDB writes them.
                    if (i == 1)
                    { Database = "pawnmaster"; SingleUserCommand = "ALTER DATABASE pawnmaster SET SINGLE_USER WITH ROLLBACK IMMEDIATE"; MultiUserCommand = "ALTER DATABASE pawnmaster SET MULTI_USER WITH ROLLBACK IMMEDIATE"; BackupFile = BackupPath + @"\SQLBACKUP\pmDatabak.dat"; FileNumber = 1; }
                    if (i == 2)
                    { Database = "audit"; SingleUserCommand = "ALTER DATABASE AUDIT SET SINGLE_USER WITH ROLLBACK IMMEDIATE"; MultiUserCommand = "ALTER DATABASE AUDIT SET MULTI_USER WITH ROLLBACK IMMEDIATE"; BackupFile = BackupPath + @"\SQLBACKUP\pmDatabak.dat"; FileNumber = 2; }
                    if (i == 3)
                    { Database = "pm_picts"; SingleUserCommand = "ALTER DATABASE PM_PICTS SET SINGLE_USER WITH ROLLBACK IMMEDIATE"; MultiUserCommand = "ALTER DATABASE PM_PICTS SET MULTI_USER WITH ROLLBACK IMMEDIATE"; BackupFile = BackupPath + @"\SQLBACKUP\pmPICSbak.dat"; FileNumber = 1;  }

                    if (i > 3)
                    { break; }



                    //First commands
                    using (SqlConnection cn = new SqlConnection())
                    {
                        // These commands connect through the Master connection string because a
                        // database cannot be restored while the command's own session is using it.
                        cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Master"].ConnectionString;
                        cn.Open();
                        // SINGLE_USER WITH ROLLBACK IMMEDIATE disconnects every other session and
                        // rolls back its open work, which gives RESTORE exclusive use. MULTI_USER
                        // afterwards opens the database again.
                        using (SqlCommand cmdTemp = new SqlCommand(SingleUserCommand, cn))
                        {
                            cmdTemp.Parameters.AddWithValue("@Database", Database);
                            cmdTemp.Connection = cn;
                            cmdTemp.CommandTimeout = 0;
                            cmdTemp.ExecuteNonQuery();
                        }
                    }

                    //Database restore commands
                    using (SqlConnection cn = new SqlConnection())
                    {
                        cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Master"].ConnectionString;
                        cn.Open();
                        using (SqlCommand cmdInsert = new SqlCommand("RESTORE DATABASE @Database FROM  DISK = @Path WITH REPLACE, FILE = @fileno,  NOUNLOAD,  STATS = 10", cn))
                        {
                            cmdInsert.Connection = cn;
                            cmdInsert.Parameters.AddWithValue("@Database", Database);
                            cmdInsert.Parameters.AddWithValue("@Path", BackupFile);
                            cmdInsert.Parameters.AddWithValue("@fileno", FileNumber);
                            cmdInsert.CommandTimeout = 0;
                            cmdInsert.ExecuteNonQuery();
                        }
                    }

                    //final command
                    using (SqlConnection cn = new SqlConnection())
                    {
                        cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Master"].ConnectionString;
                        cn.Open();
                        using (SqlCommand cmdTemp = new SqlCommand(MultiUserCommand, cn))
                        {
                            cmdTemp.Connection = cn;
                            cmdTemp.Parameters.AddWithValue("@Database", Database);
                            cmdTemp.CommandTimeout = 0;
                            cmdTemp.ExecuteNonQuery();
                        }
                    }
                    i = i + 1;
                }
                RollBackSqlSuccess = true;
            }
            catch (Exception x)
            {
                Error = "Failed to roll back sql data in RollBackSqlData() - Details " + x.ToString();
                WriteToErrorLog();
            }

        }

        //This function prepares the custom work folder for use since this program will be reading files from this folder to realize its necessary changes.
        public void CreateCustomFolder()
        {
            try
            {
                if (!Directory.Exists(FolderPath + @"\Custom"))
                {
                    Directory.CreateDirectory(FolderPath + @"\Custom");
                }
                // Only top-level files are deleted, and subfolders of Custom stay.
                System.Array.ForEach(Directory.GetFiles(FolderPath + @"\Custom"), File.Delete);

            }
            catch (Exception x)
            {
                Error = "Problem with preparation for recovering custom work in CustomWorkRecoverPrepare() : " + x.ToString();
                ErrorState = true;
                WriteToErrorLog();
            }
        }


        //These functions are calling the external programs and running them for saving custom work to and retrieving custom work from the Custom folder
        //The external programs will be talking to the database to either save the custom work to the Custom folder, or to retrieved custom work from the
        //Custom folder.
        public void CustomWorkSave()
        {
            try
            {
                if (!File.Exists(FolderPath + @"\pmcustomsave.exe"))
                { File.Copy(CurDir + @"\pmcustomsave.exe", FolderPath + @"\pmcustomsave.exe"); }
                // This changes the working directory of the whole process, not only of the started
                // program.
                System.IO.Directory.SetCurrentDirectory(FolderPath);
                // The updater waits for the save to finish before it goes on.
                Process.Start(FolderPath + @"\pmcustomsave.exe").WaitForExit();
            }
            catch (Exception x)
            {
                ErrorState = true;
                Error = "Issue in CustomWorkSave(): " + x.ToString();
                WriteToErrorLog();
            }
        }

        public void CustomWorkRecover()
        {
            try
            {
                if (!File.Exists(FolderPath + @"\pmcustomretrieve.exe"))
                { File.Copy(CurDir + @"\pmcustomretrieve.exe", FolderPath + @"\pmcustomretrieve.exe"); }
                System.IO.Directory.SetCurrentDirectory(FolderPath);
                Process.Start(FolderPath + @"\pmcustomretrieve.exe").WaitForExit();
            }
            catch (Exception x)
            {
                ErrorState = true;
                Error = "Issue in CustomWorkSave(): " + x.ToString();
                WriteToErrorLog();
            }
        }

        //This function is taking all of the backed up police files (any file in the folder that contains the word police from the installation directory
        //and replacing it with any file that contains the word police in the backup folder to make no changes have to be made to the police files.
        public void PoliceFileRecover()
        {
            try
            {
                // Only top-level files matching *Police.* are copied back, from the backup root,
                // over the new ones. GetFiles returns an empty array when nothing matches.
                string[] PoliceFile = System.IO.Directory.GetFiles(FolderPath, "*Police.*");

                if (PoliceFile != null)
                {
                    foreach (var Item in PoliceFile)
                    {
                        string fileName = System.IO.Path.GetFileName(Item);
                        System.IO.File.Copy(BackupPath + "\\" + fileName, FolderPath + "\\" + fileName, true);
                    }

                }
            }
            catch (Exception x)
            {
                ErrorState = true;
                Error = "Unable to copy back police files in PoliceFileRecover() - Details: " + x.ToString();
                WriteToErrorLog();
            }
        }

        //This function uses a text file that is created from an outstanding process. It will create a file inside the _reports folder of Pawnmaster that contains
        //all of the reports numbers (in the txt file) in a list. This function is going to move over all of these files from the backup directory of the update
        //(which will always include anything ever touched by Pawnmaster on it's include we want to use this for moving over only files that we know were 
        //determined from the selection process that contained customer work and not load the _reports folder with unnecessary reports.
        public void CustomerWorkRecover2Files()
        {
            try
            {
                // FILES.TXT holds one report file name per CRLF line. Names with no copy in the
                // backup _REPORTS folder, blank lines included, are skipped.
                StreamReader reader = new StreamReader(CurDir + "\\FILES.TXT");
                string[] separatingStrings = { "\r\n" };
                string[] TXTFILE = reader.ReadToEnd().Split(separatingStrings, StringSplitOptions.None);
                reader.Close();
                string temp;
                foreach (string word in TXTFILE)
                {
                    temp = word.Trim();
                    if (System.IO.File.Exists(BackupPath + "\\_REPORTS\\" + temp.Trim()))
                    {
                        System.IO.File.Copy(BackupPath + "\\_REPORTS\\" + temp.Trim(), FolderPath + "\\_REPORTS\\" + temp.Trim(), true);
                    }
                }
            }
            catch (Exception x)
            {
                ErrorState = true;
                Error = "Unable to copy back potentially custom files in CustomerWorkRecover2Files() - Details: " + x.ToString();
                WriteToErrorLog();
            }
        }

        //This is the first thing the first background worker does.
        private void Bgw_DoWork(object sender, DoWorkEventArgs e)
        {

            //This is checking to make sure that there is a location for the files to update in.
            CheckFolderPaths();

            CurrentStatus = "determining if this computer is a station or server...";
            Bgw.ReportProgress(5);

            //This is to make sure that the system isn't failed yet...
            if (FolderPath != null)
            {
                //We are again checking if the system compatible to update...
                if (ErrorState == false)
                {
                    //This is determining if this system is a server or a station. This is required to decide what actions are going to be taken on 
                    //what parts of the program. Stations don't get database updates, but servers do since they have the primary data.
                    CheckStationOrServer();
                    CurrentStatus = "Creating a backup location...";
                    Bgw.ReportProgress(5);
                }

                //Again we are checking if we are still safe to go forward, this is becuase we now have some functionality that backs up the files of pawnmaster
                //before we do anything so that if anything fails, we have a backup to restore from.
                if (ErrorState == false)
                {
                    //This is creating a folder where backed up original files will go. These will include files that the update is going to potentially
                    //change.
                    CreateBackupDir();

                    CurrentStatus = "Backing up your installation folder...";
                    Bgw.ReportProgress(5);
                }

                //This backs up the top level files of the installation folder along with the custom and report folders.
                if (ErrorState == false)
                {
                    BackupPMFiles();
                }

                //This function Makes sure the customer work folder is created and empty.
                if (ErrorState == false)
                {
                    CreateCustomFolder();
                }

                //This is backing up the customer data files to the customer work folder
                if (ErrorState == false)
                {
                    CustomWorkSave();
                }

                // BackupPMFiles does not log its own error, so Error is written here.
                if (ErrorState == true)
                {
                    WriteToErrorLog();
                }


                //Again if this is determined to be a server system, we are going to run the code that will update the database and the app files
                //if it is to meet user needs and not cause conflicts in the application or database structures.
                if (StationOrServer == "Server")
                {
                    CurrentStatus = "Checking current version of program...";
                    Bgw.ReportProgress(5);
                    ServerProcedure();
                }

                //This is to update any stations, which is the .exe files, 
                if (StationOrServer == "Station" && ErrorState == false)
                {
                    CopyOverNewVersionFiles();
                    CustomWorkRecover();
                    CustomerWorkRecover2Files();
                }

                //This is in the event that it's the same version and something cause all of the updates to run, but we dont actually need to update. we found the workflow to get
                //to this part first so we are updating anyways.
                if ((AlreadyOnLatestPM == false && SameVersionPM == true) || (AlreadyOnLatestCM == false && SameVersionCM == true))
                {
                    //We are updating all files.
                    CopyOverNewVersionFiles();
                    //This is calling the function to move over the custom work
                    CustomWorkRecover();
                    //This is calling the function to move over the correct report files
                    CustomerWorkRecover2Files();
                    PoliceFileRecover();
                    // This tops the bar up to its maximum from whatever has been added so far.
                    Bgw.ReportProgress(ProgressBar.Maximum - ProgressBar.Value);
                }
            }
        }

        //This handles the progress bar function so that the progress bar actually moves as the background worker is updating the info that we want
        private void Bgw_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            if (ErrorState == false)
            {
                // e.ProgressPercentage is used as an increment, not a percentage. The sum is held at
                // Maximum, which is 100 by default, since the Value setter throws past it.
                ProgressBar.Value = Math.Min(ProgressBar.Maximum, ProgressBar.Value + e.ProgressPercentage);
                UpdateTextBox.Text = CurrentStatus;
            }
            else if (ErrorState == true)
            {
                ProgressBar.Value = Math.Min(ProgressBar.Maximum, ProgressBar.Value + e.ProgressPercentage);
                UpdateTextBox.Text = CurrentStatus;
            }
        }

        //This starts the update once the form is shown.
        private void InstallScreen_Shown(object sender, EventArgs e)
        {
            Bgw.RunWorkerAsync();
        }

        //Once everything is complete, the program will flow to this function. This is taking care of a lot of things like determining what the happened
        //so that the program knows what to display on the success form and the error forms. These forms are key to determining what happened during the 
        //updated so that technical support can help out if a critital failure occured, or display what was completed succesfully.
        private void Bgw_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            // The branches are tested in order and only the first match runs.
            if (AlreadyOnLatestPM == true && AlreadyOnLatestCM == true && ErrorState == false && LetterUpdate == false && failedfolderpath == false)
            {
                //This is here to check if this system is already on the latest version, when we created the unified installer, the past Pawnmaster or Checkmaster
                //programs no longer detected if there weren't versions creeeated the update list, causing the updater to think it was completed.
                this.Hide();
                SuccessForm sf = new SuccessForm();
                sf.Show();
                MessageBox.Show("You are already on the latest version. Nothing was done.");
            }

            else if (AlreadyOnLatestPM == false && ErrorState == false && FolderPath != null && failedfolderpath == false)
            {
                this.Hide();
                SuccessForm sf = new SuccessForm();
                sf.Show();
            }
            else if (AlreadyOnLatestCM == false && ErrorState == false && AlreadyOnLatestPM == true && FolderPath != null && failedfolderpath == false)
            {
                this.Hide();
                SuccessForm sf = new SuccessForm();
                sf.Show();
            }
            //This is if there is an error and the sorted script list is greater than 0 and there was a valid folder path provided
            else if (ErrorState == true && sortedDT.Rows.Count > 0 && FolderPath != null && failedfolderpath == false)
            {
                Bgw2.RunWorkerAsync();
            }
            //This is a check if there is a letter update detected
            else if (LetterUpdate == true && FolderPath != null && failedfolderpath == false)
            {
                this.Hide();
                SuccessForm sf = new SuccessForm();
                sf.Show();
            }
            //This is if the system detects that the system is on too early of a version 
            else if (TooEarlyVersion == true && FolderPath != null && failedfolderpath == false)
            {
                this.Hide();
                ErrorForm ef = new ErrorForm();
                ef.Show();
                MessageBox.Show("You are on too old of a version for this update. Please call Contoso at " + OfficePhone + " to have them update you to a more recent version.");
            }
            //This is if there is no installation folder was detected
            else if (FolderPath == null && trycounter == 1 && FolderPath == null && failedfolderpath == false)
            {
                MessageBox.Show("Installation Directory not found. Please locate your installation folder or call Contoso technical support for further help.");
                // The worker may be started again here because it is no longer busy once its
                // completion handler runs. CheckFolderPaths then counts this run as the second
                // try.
                folderBrowserDialog1.ShowDialog();
                FolderPath = folderBrowserDialog1.SelectedPath;
                Bgw.RunWorkerAsync();
            }
            //This is if it is trying to find the file folder again soemthing is wrong the program will just give them an error form and give them a call technical support messsage.
            else if ((FolderPath == null && trycounter == 2) || failedfolderpath == true)
            {
                this.Hide();
                ErrorForm ef = new ErrorForm();
                ef.Show();
                MessageBox.Show("There is a problem with the chosen installation folder. Please contact Contoso for assistance at " + OfficePhone);


            }
            //This is a general catch, if we get a failure that we can't find it normally is going to be here.
            else if (ErrorState == true)
            {
                this.Hide();
                ErrorForm ef = new ErrorForm();
                ef.Show();
                MessageBox.Show("We ran into a problem updating your system. Please contact Contoso technical support for further assistance. " + OfficePhone);
            }

        }

        //Executes the rollback with a bg worker so that we aren't locking up the system and making the program not seem like it's responsing by rolling back
        //everything on the system.
        private void Bgw2_DoWork(object sender, DoWorkEventArgs e)
        {
            CurrentStatus = "Initiating roll back...";
            Bgw2.ReportProgress(0);
            CurrentStatus = "Rolling back program files...";
            Bgw2.ReportProgress(40);
            RollBackFiles();
            CurrentStatus = "Rolling back sql database...";
            Bgw2.ReportProgress(40);
            RollBackSqlData();
            CurrentStatus = "Cleaning up...";
            Bgw2.ReportProgress(20);

        }

        //The bg worker for displaying and advancing the progressbar to the user so they know something is happening.
        private void Bgw2_ProgressChanged(object sender, ProgressChangedEventArgs e)
        {
            // A report of 0 resets the bar for the rollback. The later steps add 40, 40 and 20,
            // for 100 in all.
            if (e.ProgressPercentage == 0)
            {
                ProgressBar.Value = 0;
                UpdateTextBox.Text = CurrentStatus;
            }
            else
            {
                ProgressBar.Value = ProgressBar.Value + e.ProgressPercentage;
                UpdateTextBox.Text = CurrentStatus;
            }
        }

        //When the rollback is complete this function will verify that everything was sucessful and if there was a failure it will display the appropriate error
        //so that the user can know there was a failure and rollback, but there was still a failure detected.
        private void Bgw2_RunWorkerCompleted(object sender, RunWorkerCompletedEventArgs e)
        {
            if (RollBackFilesSuccess == true && RollBackSqlSuccess == true)
            {
                this.Hide();
                ErrorForm ef = new ErrorForm();
                ef.Show();
                MessageBox.Show("Changes were rolled back successfully. Please contact technical support for further assistance updating your software.");
            }
            else if (RollBackFilesSuccess == false && RollBackSqlSuccess == true)
            {
                this.Hide();
                ErrorForm ef = new ErrorForm();
                ef.Show();
                MessageBox.Show("Sql data was rolled back but files were not able to be rolled back. Please contact technical support for further assistance updating your software.");
            }
            else if (RollBackFilesSuccess == true && RollBackSqlSuccess == false)
            {
                this.Hide();
                ErrorForm ef = new ErrorForm();
                ef.Show();
                MessageBox.Show("Files were rolled back but sql data was not able to be rolled back. Please contact technical support for further assistance updating your software.");
            }
            else
            {
                this.Hide();
                ErrorForm ef = new ErrorForm();
                ef.Show();
                MessageBox.Show("Neither files nor sql data were able to be rolled back. Please contact technical support for further assistance updating your software.");
            }

        }

        //This is the function that will be used to restore the practice the back up version of the pawnmaster database if the system detects that the version the
        //practice system is at is not equal the live sytem bacause we think if the versions are different, getting them to the same version will not cause and
        //problems when the update is run on the different versions of the database (and any changes to the app, however that hasn't been proven, and we always backup the
        //files, so we have that to go off of in the event of a rollback.)
        public void RestoreToPractice()
        {
            // A fresh live backup is taken first. The practice databases are then overwritten from
            // set 1 of pmDatabak.dat (pawnmaster) and from pmPICSbak.dat. If the backup files are
            // missing, nothing is restored. Errors are not caught here and reach the catch in
            // ServerProcedure.
            BackupSQLDB();
            CheckForBackupFiles();

            if ((GoodBackup == true))
            {
                using (SqlConnection cn = new SqlConnection())
                {
                    cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Master"].ConnectionString;
                    cn.Open();
                    using (SqlCommand cmdInsert = new SqlCommand("ALTER DATABASE PRACTICE SET SINGLE_USER WITH ROLLBACK IMMEDIATE", cn))
                    {
                        cmdInsert.Connection = cn;
                        cmdInsert.Parameters.AddWithValue("@Path", SqlBackupDir + @"\pmDatabak.dat");
                        cmdInsert.CommandTimeout = 0;
                        cmdInsert.ExecuteNonQuery();
                    }
                    cn.Close();
                }
                using (SqlConnection cn = new SqlConnection())
                {
                    cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Master"].ConnectionString;
                    cn.Open();
                    using (SqlCommand cmdInsert = new SqlCommand("ALTER DATABASE PRAC_PICS SET SINGLE_USER WITH ROLLBACK IMMEDIATE", cn))
                    {
                        cmdInsert.Connection = cn;
                        cmdInsert.Parameters.AddWithValue("@Path", SqlBackupDir + @"\pmDatabak.dat");
                        cmdInsert.CommandTimeout = 0;
                        cmdInsert.ExecuteNonQuery();
                    }
                    cn.Close();
                }
                using (SqlConnection cn = new SqlConnection())
                {
                    cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Master"].ConnectionString;
                    cn.Open();
                    using (SqlCommand cmdInsert = new SqlCommand("RESTORE DATABASE PRACTICE FROM  DISK = @Path WITH REPLACE, FILE = 1,  NOUNLOAD,  STATS = 10", cn))
                    {
                        cmdInsert.Connection = cn;
                        cmdInsert.Parameters.AddWithValue("@Path", SqlBackupDir + @"\pmDatabak.dat");
                        cmdInsert.CommandTimeout = 0;
                        cmdInsert.ExecuteNonQuery();
                    }
                    cn.Close();
                }
                using (SqlConnection cn = new SqlConnection())
                {
                    cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Master"].ConnectionString;
                    cn.Open();
                    using (SqlCommand cmdInsert = new SqlCommand("RESTORE DATABASE PRAC_PICS FROM  DISK = @Path WITH REPLACE, FILE = 1,  NOUNLOAD,  STATS = 10", cn))
                    {
                        cmdInsert.Connection = cn;
                        cmdInsert.Parameters.AddWithValue("@Path", SqlBackupDir + @"\pmPICSbak.dat");
                        cmdInsert.CommandTimeout = 0;
                        cmdInsert.ExecuteNonQuery();
                    }
                    cn.Close();
                }
                using (SqlConnection cn = new SqlConnection())
                {
                    cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Master"].ConnectionString;
                    cn.Open();
                    using (SqlCommand cmdInsert = new SqlCommand("ALTER DATABASE PRACTICE SET MULTI_USER WITH ROLLBACK IMMEDIATE", cn))
                    {
                        cmdInsert.Connection = cn;
                        cmdInsert.Parameters.AddWithValue("@Path", SqlBackupDir + @"\pmDatabak.dat");
                        cmdInsert.CommandTimeout = 0;
                        cmdInsert.ExecuteNonQuery();
                    }
                    cn.Close();
                }
                using (SqlConnection cn = new SqlConnection())
                {
                    cn.ConnectionString = System.Configuration.ConfigurationManager.ConnectionStrings["Master"].ConnectionString;
                    cn.Open();
                    using (SqlCommand cmdInsert = new SqlCommand("ALTER DATABASE PRAC_PICS SET MULTI_USER WITH ROLLBACK IMMEDIATE", cn))
                    {
                        cmdInsert.Connection = cn;
                        cmdInsert.Parameters.AddWithValue("@Path", SqlBackupDir + @"\pmDatabak.dat");
                        cmdInsert.CommandTimeout = 0;
                        cmdInsert.ExecuteNonQuery();
                    }
                    cn.Close();
                    // The ROLLBACK IMMEDIATE steps may have killed pooled sessions to the practice
                    // databases. Clearing all pools keeps later opens from being handed a dead
                    // connection.
                    SqlConnection.ClearAllPools();
                }
            }
        }


        //If the install directory is not found the user is prompted with an option to specify to the updater where to look for files.
        public void FindFolderPathManual()
        {
            folderBrowserDialog1.ShowDialog();
            FolderPath = folderBrowserDialog1.SelectedPath;
        }


        //Form Designer and beyond here

        protected override void Dispose(bool disposing)
        {
            if (disposing && (components != null))
            {
                components.Dispose();
            }
            base.Dispose(disposing);
        }

        private void InitializeComponent()
        {
            System.ComponentModel.ComponentResourceManager resources = new System.ComponentModel.ComponentResourceManager(typeof(InstallScreen));
            this.PictureBox1 = new System.Windows.Forms.PictureBox();
            this.UpdateTextBox = new System.Windows.Forms.Label();
            this.ProgressBar = new System.Windows.Forms.ProgressBar();
            this.folderBrowserDialog1 = new System.Windows.Forms.FolderBrowserDialog();
            this.label1 = new System.Windows.Forms.Label();
            this.Bgw = new System.ComponentModel.BackgroundWorker();
            this.Bgw2 = new System.ComponentModel.BackgroundWorker();
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).BeginInit();
            this.SuspendLayout();
            // 
            // PictureBox1
            // 
            this.PictureBox1.BackColor = System.Drawing.Color.Transparent;
            this.PictureBox1.Image = ((System.Drawing.Image)(resources.GetObject("PictureBox1.Image")));
            this.PictureBox1.Location = new System.Drawing.Point(147, 25);
            this.PictureBox1.Name = "PictureBox1";
            this.PictureBox1.Size = new System.Drawing.Size(456, 106);
            this.PictureBox1.TabIndex = 24;
            this.PictureBox1.TabStop = false;
            this.PictureBox1.WaitOnLoad = true;
            // 
            // UpdateTextBox
            // 
            this.UpdateTextBox.AutoSize = true;
            this.UpdateTextBox.BackColor = System.Drawing.Color.Transparent;
            this.UpdateTextBox.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.UpdateTextBox.ForeColor = System.Drawing.Color.Black;
            this.UpdateTextBox.Location = new System.Drawing.Point(61, 176);
            this.UpdateTextBox.Name = "UpdateTextBox";
            this.UpdateTextBox.Size = new System.Drawing.Size(142, 20);
            this.UpdateTextBox.TabIndex = 25;
            this.UpdateTextBox.Text = "V11.02B Update";
            this.UpdateTextBox.TextAlign = System.Drawing.ContentAlignment.MiddleCenter;
            // 
            // ProgressBar
            // 
            this.ProgressBar.ForeColor = System.Drawing.Color.Green;
            this.ProgressBar.Location = new System.Drawing.Point(65, 219);
            this.ProgressBar.Name = "ProgressBar";
            this.ProgressBar.Size = new System.Drawing.Size(648, 44);
            this.ProgressBar.TabIndex = 26;
            // 
            // folderBrowserDialog1
            // 
            this.folderBrowserDialog1.Description = "Locate the PawnMaster Folder";
            // 
            // label1
            // 
            this.label1.AutoSize = true;
            this.label1.BackColor = System.Drawing.Color.Transparent;
            this.label1.Font = new System.Drawing.Font("Microsoft Sans Serif", 12F, System.Drawing.FontStyle.Bold, System.Drawing.GraphicsUnit.Point, ((byte)(0)));
            this.label1.ForeColor = System.Drawing.Color.Black;
            this.label1.Location = new System.Drawing.Point(60, 272);
            this.label1.Name = "label1";
            this.label1.Size = new System.Drawing.Size(651, 20);
            this.label1.TabIndex = 27;
            this.label1.Text = "Please don\'t shut down your computer and/or exit this application until it is done" +
    "!";
            // 
            // Bgw
            // 
            this.Bgw.WorkerReportsProgress = true;
            this.Bgw.WorkerSupportsCancellation = true;
            this.Bgw.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Bgw_DoWork);
            this.Bgw.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Bgw_ProgressChanged);
            this.Bgw.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Bgw_RunWorkerCompleted);
            // 
            // Bgw2
            // 
            this.Bgw2.WorkerReportsProgress = true;
            this.Bgw2.DoWork += new System.ComponentModel.DoWorkEventHandler(this.Bgw2_DoWork);
            this.Bgw2.ProgressChanged += new System.ComponentModel.ProgressChangedEventHandler(this.Bgw2_ProgressChanged);
            this.Bgw2.RunWorkerCompleted += new System.ComponentModel.RunWorkerCompletedEventHandler(this.Bgw2_RunWorkerCompleted);
            // 
            // InstallScreen
            // 
            this.AutoScaleMode = System.Windows.Forms.AutoScaleMode.None;
            this.BackColor = System.Drawing.SystemColors.HighlightText;
            this.BackgroundImage =  CSharpUpdater.Properties.Resources.Splashscreen_bkg1;
            this.ClientSize = new System.Drawing.Size(763, 395);
            this.Controls.Add(this.label1);
            this.Controls.Add(this.ProgressBar);
            this.Controls.Add(this.UpdateTextBox);
            this.Controls.Add(this.PictureBox1);
            this.FormBorderStyle = System.Windows.Forms.FormBorderStyle.FixedSingle;
            this.Icon = ((System.Drawing.Icon)(resources.GetObject("$this.Icon")));
            this.MaximizeBox = false;
            this.Name = "InstallScreen";
            this.StartPosition = System.Windows.Forms.FormStartPosition.CenterScreen;
            this.Text = "Contoso Smart Updater";
            this.Load += new System.EventHandler(this.InstallScreen_Load);
            this.Shown += new System.EventHandler(this.InstallScreen_Shown);
            ((System.ComponentModel.ISupportInitialize)(this.PictureBox1)).EndInit();
            this.ResumeLayout(false);
            this.PerformLayout();

        }
    }
}

/*
 * Checks how the script steps choose and order upgrade scripts for the live and practice
 * databases. Each test seeds the server with Server and Script from the base class.
 * RunPawnMasterScripts then sets the two static current-version fields and calls the find, prepare
 * and run steps in that order, because each step works on what the one before left on the screen.
 * Results are read back with Query, and each test first asserts that ErrorState stayed false, so a
 * failing step shows its Error text.
 */
using System.Linq;
using CSharpUpdater;
using Xunit;

namespace CSharpUpdater.Tests
{
    /// <summary>
    /// The rules the PawnMaster script steps follow, through the steps ServerProcedure calls.
    /// </summary>
    public class ScriptRuleTests : UpdaterTestBase
    {
        /// <summary>
        /// The statics are set before the screen is constructed, and the three steps are called in
        /// the order the server path uses. The live and practice arguments decide which version
        /// folders count as pending.
        /// </summary>
        InstallScreen RunPawnMasterScripts(string live, string practice)
        {
            InstallScreen.CurrentPMVersion = live;
            InstallScreen.CurrentPracticeVersionPM = practice;
            var screen = new InstallScreen();
            screen.FindVersionsToUpdatePM();
            screen.PrepareSqlScriptsPM();
            screen.RunSqlScriptsPM();
            return screen;
        }

        /// <summary>
        /// Each script inserts its own name into runlog, so reading the rows back by rowid gives
        /// the order in which the scripts ran.
        /// </summary>
        static string Log(string name)
        {
            return "insert into runlog values ('" + name + "')";
        }

        [Fact]
        public void ScriptsRunInVersionLetterAndNumberOrder()
        {
            // Live is on 11.01 and practice is given 11.03, so folders 1102 and 1103 are both
            // pending. Within 1102 the files must sort by letter, then by number (a002, a010,
            // b001), even though they were added in the opposite order.
            Server("11.01", "11.01", "11.03", "11.01");
            Sql("pawnmaster", "create table runlog (name text)");
            Script(false, "1103", "pmu1103.a001.Last.sql", Log("1103.a001"));
            Script(false, "1102", "pmu1102.b001.Third.sql", Log("1102.b001"));
            Script(false, "1102", "pmu1102.a010.Second.sql", Log("1102.a010"));
            Script(false, "1102", "pmu1102.a002.First.sql", Log("1102.a002"));

            RunPawnMasterScripts("11.01", "11.03");

            Assert.False(InstallScreen.ErrorState, InstallScreen.Error);
            Assert.Equal(new[] { "1102.a002", "1102.a010", "1102.b001", "1103.a001" }, Query("pawnmaster", "select name from runlog order by rowid"));
        }

        [Fact]
        public void ScriptWhoseObjectExistsIsPassedOverAndTheNextRuns()
        {
            Server("11.01", "11.01", "11.01", "11.01");
            Sql("pawnmaster", "create table runlog (name text)");
            // The first batch creates runlog again, but it already exists, so this script stops at
            // that batch and its later insert never runs. The test expects no error and only the
            // a002 row.
            Script(false, "1102", "pmu1102.a001.Again.sql", "create table runlog (name text)\r\nGO\r\n" + Log("a001 after its create"));
            Script(false, "1102", "pmu1102.a002.Next.sql", Log("a002"));

            RunPawnMasterScripts("11.01", "11.02");

            Assert.False(InstallScreen.ErrorState, InstallScreen.Error);
            Assert.Equal(new[] { "a002" }, Query("pawnmaster", "select name from runlog"));
        }

        [Fact]
        public void FolderNewerThanPracticeOnlyRunsOnPractice()
        {
            // Live is on 11.02 and practice on 11.01, so folder 1102 is already applied on live
            // and its script must reach practice only.
            Server("11.02", "11.01", "11.01", "11.01");
            Script(false, "1102", "pmu1102.a001.Loans.sql", "create table loans (id int)");

            RunPawnMasterScripts("11.02", "11.01");

            Assert.False(InstallScreen.ErrorState, InstallScreen.Error);
            Assert.Equal(new[] { "loans" }, Query("practice", "select name from sqlite_master where name = 'loans'"));
            Assert.Empty(Query("pawnmaster", "select name from sqlite_master where name = 'loans'"));
        }

        [Fact]
        public void ScriptNamingAnotherDatabaseRunsOnLiveOnly()
        {
            Server("11.01", "11.01", "11.01", "11.01");
            // USE AUDIT sends the rest of the script to the audit database, so the table appears
            // there and in neither pawnmaster nor practice.
            Script(false, "1102", "pmu1102.a001.Audit.sql", "USE AUDIT\r\nGO\r\ncreate table auditlog (id int)\r\nGO\r\n");

            RunPawnMasterScripts("11.01", "11.01");

            Assert.False(InstallScreen.ErrorState, InstallScreen.Error);
            Assert.Equal(new[] { "auditlog" }, Query("audit", "select name from sqlite_master where name = 'auditlog'"));
            Assert.Empty(Query("practice", "select name from sqlite_master where name = 'auditlog'"));
            Assert.Empty(Query("pawnmaster", "select name from sqlite_master where name = 'auditlog'"));
        }
    }
}

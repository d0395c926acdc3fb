// Part of the SQL Server stand-in: runs the updater's T-SQL on SQLite, one file a database. What
// SQLite lacks is done here: USE, SELECT TOP n, BACKUP/RESTORE DATABASE (a backup file is a zip
// holding one database file a backup set) and ALTER DATABASE ... SET SINGLE_USER/MULTI_USER.
// SQLite's errors come back with SQL Server's numbers and wording where the updater reads them.
using System.IO.Compression;
using System.Text.RegularExpressions;
using Microsoft.Data.Sqlite;

namespace SqlServerStandIn
{
    sealed class SqlError : Exception
    {
        public int Number { get; }
        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    sealed class ResultSet
    {
        public List<string> Columns = new List<string>();
        public List<List<string>> Rows = new List<List<string>>();
    }

    sealed class BatchResult
    {
        public List<ResultSet> Sets = new List<ResultSet>();
        public long RecordsAffected;
    }

    sealed class SqlEngine
    {
        const RegexOptions Options = RegexOptions.IgnoreCase | RegexOptions.Multiline;
        const string Name = @"\[?(@?\w+)\]?";
        const string Disk = @"DISK\s*=\s*(@\w+|N?'[^']*')";
        static readonly Regex Use = new Regex(@"^\s*USE\s+\[?(\w+)\]?\s*;?[ \t]*\r?$", Options);
        static readonly Regex Backup = new Regex(@"BACKUP\s+DATABASE\s+" + Name + @"\s+TO\s+" + Disk + @"\s+WITH\s+(NOINIT|INIT)\b", Options);
        static readonly Regex Restore = new Regex(@"RESTORE\s+DATABASE\s+" + Name + @"\s+FROM\s+" + Disk + @"(?:\s+WITH\s+(.*))?", Options);
        static readonly Regex FileNumber = new Regex(@"\bFILE\s*=\s*(@\w+|\d+)", Options);
        static readonly Regex Alter = new Regex(@"ALTER\s+DATABASE\s+" + Name + @"\s+SET\s+(SINGLE_USER|MULTI_USER)\b", Options);
        static readonly Regex Top = new Regex(@"\bSELECT\s+TOP\s*\(?\s*(\d+)\s*\)?\s+", Options);

        readonly string dataFolder;
        readonly object gate = new object();

        public SqlEngine(string dataFolder)
        {
            this.dataFolder = dataFolder;
        }

        public static string DatabaseName(string name) => name.Trim('[', ']').ToLowerInvariant();

        string DatabaseFile(string database) => Path.Combine(dataFolder, DatabaseName(database) + ".db");

        /// <summary>
        /// Makes the database's file if it is not there yet.
        /// </summary>
        public void Touch(string database)
        {
            lock (gate)
            {
                using var connection = Open(database);
            }
        }

        SqliteConnection Open(string database)
        {
            var connection = new SqliteConnection(new SqliteConnectionStringBuilder { DataSource = DatabaseFile(database) }.ToString());
            connection.Open();
            return connection;
        }

        /// <summary>
        /// Runs a batch on the current database. A USE on a line of its own switches the database
        /// for the rest of the batch and for the session.
        /// </summary>
        public BatchResult Execute(string sql, Dictionary<string, object> parameters, ref string database)
        {
            // One lock serializes every statement from every session, where SQL Server runs
            // different sessions' statements side by side.
            lock (gate)
            {
                var result = new BatchResult();
                var parts = Use.Split(sql);
                for (int i = 0; i < parts.Length; i++)
                {
                    if (i % 2 == 1)
                    {
                        // A USE naming a database that does not exist makes it here, where SQL
                        // Server fails with error 911.
                        database = DatabaseName(parts[i]);
                        Touch(database);
                    }
                    else if (parts[i].Trim().Length > 0)
                    {
                        Run(parts[i], parameters, database, result);
                    }
                }
                return result;
            }
        }

        void Run(string sql, Dictionary<string, object> parameters, string database, BatchResult result)
        {
            var backups = Backup.Matches(sql);
            var restore = Restore.Match(sql);
            var alter = Alter.Match(sql);
            if (backups.Count > 0)
            {
                foreach (Match m in backups)
                {
                    BackupDatabase(Value(m.Groups[1].Value, parameters), Value(m.Groups[2].Value, parameters), m.Groups[3].Value.ToUpperInvariant() == "INIT");
                }
                // Once a BACKUP is found, the other statements in this part of the batch are not
                // run. The same holds after RESTORE and ALTER DATABASE below, where SQL Server
                // would run them all.
                return;
            }
            if (restore.Success)
            {
                var file = FileNumber.Match(restore.Groups[3].Value);
                // Of the WITH options only FILE is read; others such as REPLACE or MOVE, which SQL
                // Server acts on, are ignored.
                RestoreDatabase(Value(restore.Groups[1].Value, parameters), Value(restore.Groups[2].Value, parameters),
                    file.Success ? Convert.ToInt32(Value(file.Groups[1].Value, parameters)) : 1);
                return;
            }
            if (alter.Success)
            {
                // Single-user mode only has to end other sessions' use of the file here.
                SqliteConnection.ClearAllPools();
                return;
            }

            var top = Top.Match(sql);
            if (top.Success)
            {
                // Only the first TOP is rewritten, and its LIMIT goes at the end of the whole text
                // rather than after its own SELECT, where SQL Server applies it.
                sql = Top.Replace(sql, "SELECT ", 1).TrimEnd().TrimEnd(';') + " LIMIT " + top.Groups[1].Value;
            }
            using var connection = Open(database);
            using var command = connection.CreateCommand();
            command.CommandText = sql;
            foreach (var parameter in parameters)
            {
                command.Parameters.AddWithValue(parameter.Key.StartsWith("@") ? parameter.Key : "@" + parameter.Key, parameter.Value ?? DBNull.Value);
            }
            try
            {
                using var reader = command.ExecuteReader();
                do
                {
                    if (reader.FieldCount == 0) continue;
                    var set = new ResultSet();
                    for (int i = 0; i < reader.FieldCount; i++) set.Columns.Add(reader.GetName(i));
                    while (reader.Read())
                    {
                        var row = new List<string>();
                        for (int i = 0; i < reader.FieldCount; i++) row.Add(reader.IsDBNull(i) ? null : Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture));
                        set.Rows.Add(row);
                    }
                    result.Sets.Add(set);
                } while (reader.NextResult());
                result.RecordsAffected += Math.Max(0, reader.RecordsAffected);
            }
            catch (SqliteException e)
            {
                throw Translate(e, sql);
            }
        }

        /// <summary>
        /// SQLite's message for a duplicate or missing object, in SQL Server's number and words.
        /// </summary>
        static SqlError Translate(SqliteException e, string sql)
        {
            var message = e.Message;
            var exists = Regex.Match(message, @"(table|index|view|trigger) (\S+?) already exists", RegexOptions.IgnoreCase);
            if (exists.Success)
            {
                return new SqlError(2714, $"There is already an object named '{exists.Groups[2].Value.Trim('"', '\'')}' in the database.");
            }
            var missing = Regex.Match(message, @"no such (table|index|view|trigger): (?:main\.)?([\w.]+)", RegexOptions.IgnoreCase);
            if (missing.Success)
            {
                var kind = missing.Groups[1].Value.ToLowerInvariant();
                var name = missing.Groups[2].Value;
                if (Regex.IsMatch(sql, @"\bDROP\s+" + kind + @"\s+\[?" + Regex.Escape(name), RegexOptions.IgnoreCase))
                {
                    return new SqlError(3701, $"Cannot drop the {kind} '{name}', because it does not exist or you do not have permission.");
                }
                return new SqlError(208, $"Invalid object name '{name}'.");
            }
            return new SqlError(50000, message);
        }

        static string Value(string token, Dictionary<string, object> parameters)
        {
            if (token.StartsWith("@"))
            {
                if (!parameters.TryGetValue(token, out var value)) throw new SqlError(137, $"Must declare the scalar variable \"{token}\".");
                return Convert.ToString(value);
            }
            return token.TrimStart('N', 'n').Trim('\'');
        }

        /// <summary>
        /// INIT starts the file with this database as set 1; NOINIT adds it as the next set.
        /// </summary>
        void BackupDatabase(string database, string path, bool init)
        {
            var file = MapPath(path);
            Touch(database);
            SqliteConnection.ClearAllPools();
            if (init && File.Exists(file)) File.Delete(file);
            try
            {
                using var archive = ZipFile.Open(file, ZipArchiveMode.Update);
                int set = archive.Entries.Count + 1;
                archive.CreateEntryFromFile(DatabaseFile(database), $"{set}-{DatabaseName(database)}.db");
            }
            catch (IOException e)
            {
                throw new SqlError(3201, $"Cannot open backup device '{path}'. Operating system error: {e.Message}");
            }
        }

        void RestoreDatabase(string database, string path, int set)
        {
            var file = MapPath(path);
            if (!File.Exists(file))
            {
                throw new SqlError(3201, $"Cannot open backup device '{path}'. Operating system error 2(The system cannot find the file specified.).");
            }
            using var archive = ZipFile.OpenRead(file);
            var entry = archive.Entries.FirstOrDefault(e => e.Name.StartsWith(set + "-"));
            if (entry == null)
            {
                throw new SqlError(3206, $"No entry in sysfiles for backup set number {set} on device '{path}'.");
            }
            SqliteConnection.ClearAllPools();
            entry.ExtractToFile(DatabaseFile(database), true);
        }

        /// <summary>
        /// A Windows-style path from the updater on this machine: backslashes become slashes, and a
        /// folder or file that differs only in letter case from one that exists is taken as it.
        /// </summary>
        static string MapPath(string path)
        {
            var parts = path.Replace('\\', '/').Split('/', StringSplitOptions.RemoveEmptyEntries);
            var current = "/";
            foreach (var part in parts)
            {
                var next = Path.Combine(current, part);
                if (!File.Exists(next) && !Directory.Exists(next) && Directory.Exists(current))
                {
                    next = Directory.EnumerateFileSystemEntries(current)
                        .FirstOrDefault(e => string.Equals(Path.GetFileName(e), part, StringComparison.OrdinalIgnoreCase)) ?? next;
                }
                current = next;
            }
            return current;
        }
    }
}

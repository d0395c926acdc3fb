// Stand-in for SQL Server, which the updater (001) needs for its PawnMaster, Practice and Master
// connections and which cannot be had on these machines. It speaks the part of TDS that the
// updater's SqlClient uses (PRELOGIN without encryption, LOGIN7, SQL batches and sp_executesql
// RPCs, nvarchar result rows, ERROR tokens) on 127.0.0.1 and keeps each database in a SQLite file
// in the data folder, made on first use. SqlEngine runs the statements.
//
//   dotnet SqlServerStandIn.dll [--port 14330] [--data <folder>]
using System.Buffers.Binary;
using System.Net;
using System.Net.Sockets;
using System.Text;

namespace SqlServerStandIn
{
    static class Program
    {
        static void Main(string[] args)
        {
            // The default port is 14330 and only the loopback address is listened on, where a
            // default SQL Server instance listens on port 1433.
            int port = 14330;
            string data = Path.Combine(Directory.GetCurrentDirectory(), "sqldata");
            for (int i = 0; i + 1 < args.Length; i += 2)
            {
                if (args[i] == "--port") port = int.Parse(args[i + 1]);
                else if (args[i] == "--data") data = Path.GetFullPath(args[i + 1]);
            }
            Directory.CreateDirectory(data);
            var engine = new SqlEngine(data);
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine($"SQL Server stand-in listening on 127.0.0.1:{port}, databases in {data}");
            while (true)
            {
                var client = listener.AcceptTcpClient();
                new Thread(() => new TdsSession(client, engine).Run()) { IsBackground = true }.Start();
            }
        }
    }

    /// <summary>
    /// One client connection: reads TDS messages and answers each with a tabular result message.
    /// </summary>
    sealed class TdsSession
    {
        const byte SqlBatch = 0x01, Rpc = 0x03, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12, Reply = 0x04;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // SQL_Latin1_General_CP1_CI_AS

        readonly TcpClient client;
        readonly NetworkStream stream;
        readonly SqlEngine engine;
        string loginDatabase = "master";
        string database = "master";

        public TdsSession(TcpClient client, SqlEngine engine)
        {
            this.client = client;
            this.engine = engine;
            stream = client.GetStream();
        }

        public void Run()
        {
            try
            {
                while (ReadMessage(out byte type, out byte status, out byte[] payload))
                {
                    // A pooled connection handed out again asks for a reset: back to its own database.
                    if ((status & 0x18) != 0) database = loginDatabase;
                    switch (type)
                    {
                        case PreLogin: Send(PreLoginReply()); break;
                        case Login7: Send(LoginReply(payload)); break;
                        case SqlBatch: Send(Execute(Encoding.Unicode.GetString(payload, AllHeadersLength(payload), payload.Length - AllHeadersLength(payload)), new Dictionary<string, object>(), false)); break;
                        case Rpc: Send(ExecuteRpc(payload)); break;
                        case Attention: Send(Done(0x20, 0, 0xFD)); break;
                        default: Send(Error(50000, $"TDS message type {type} is not supported by this stand-in.", 0xFD)); break;
                    }
                }
            }
            catch (IOException) { }
            catch (SocketException) { }
            finally { client.Close(); }
        }

        bool ReadMessage(out byte type, out byte status, out byte[] payload)
        {
            var body = new MemoryStream();
            var header = new byte[8];
            type = 0;
            status = 0;
            do
            {
                if (!ReadExactly(header)) { payload = null; return false; }
                type = header[0];
                status |= header[1];
                var part = new byte[BinaryPrimitives.ReadUInt16BigEndian(header.AsSpan(2)) - 8];
                if (!ReadExactly(part)) { payload = null; return false; }
                body.Write(part);
            } while ((header[1] & 0x01) == 0);
            payload = body.ToArray();
            return true;
        }

        bool ReadExactly(byte[] buffer)
        {
            int read = 0;
            while (read < buffer.Length)
            {
                int n = stream.Read(buffer, read, buffer.Length - read);
                if (n == 0) return false;
                read += n;
            }
            return true;
        }

        void Send(byte[] message)
        {
            const int size = 4096;
            int offset = 0;
            byte packet = 1;
            do
            {
                int length = Math.Min(size - 8, message.Length - offset);
                bool last = offset + length == message.Length;
                var header = new byte[] { Reply, (byte)(last ? 0x01 : 0x00), 0, 0, 0, 0, packet++, 0 };
                BinaryPrimitives.WriteUInt16BigEndian(header.AsSpan(2), (ushort)(length + 8));
                stream.Write(header);
                stream.Write(message, offset, length);
                offset += length;
            } while (offset < message.Length);
            stream.Flush();
        }

        static int AllHeadersLength(byte[] payload) => (int)BinaryPrimitives.ReadUInt32LittleEndian(payload);

        static byte[] PreLoginReply()
        {
            // VERSION 15.0.2000, ENCRYPTION not supported, INSTOPT, MARS off.
            byte[][] options = { new byte[] { 15, 0, 0x07, 0xD0, 0, 0 }, new byte[] { 0x02 }, new byte[] { 0 }, new byte[] { 0 } };
            byte[] tokens = { 0x00, 0x01, 0x02, 0x04 };
            var reply = new List<byte>();
            int offset = tokens.Length * 5 + 1;
            for (int i = 0; i < tokens.Length; i++)
            {
                reply.Add(tokens[i]);
                reply.AddRange(new[] { (byte)(offset >> 8), (byte)offset, (byte)0, (byte)options[i].Length });
                offset += options[i].Length;
            }
            reply.Add(0xFF);
            foreach (var option in options) reply.AddRange(option);
            return reply.ToArray();
        }

        /// <summary>
        /// Any user name and password are accepted here. A login database that does not exist is
        /// made on the spot. SQL Server instead rejects a wrong login with error 18456 and an
        /// unknown database with error 4060.
        /// </summary>
        byte[] LoginReply(byte[] login)
        {
            uint tdsVersion = BinaryPrimitives.ReadUInt32LittleEndian(login.AsSpan(4));
            uint packetSize = BinaryPrimitives.ReadUInt32LittleEndian(login.AsSpan(8));
            int dbOffset = BinaryPrimitives.ReadUInt16LittleEndian(login.AsSpan(68));
            int dbLength = BinaryPrimitives.ReadUInt16LittleEndian(login.AsSpan(70));
            var requested = Encoding.Unicode.GetString(login, dbOffset, dbLength * 2);
            loginDatabase = database = SqlEngine.DatabaseName(requested.Length == 0 ? "master" : requested);
            engine.Touch(database);

            var reply = new MemoryStream();
            var ack = new MemoryStream();
            ack.WriteByte(0x01);
            var version = new byte[4];
            BinaryPrimitives.WriteUInt32BigEndian(version, tdsVersion);
            ack.Write(version);
            WriteBVarChar(ack, "SQL Server stand-in");
            ack.Write(new byte[] { 15, 0, 0x07, 0xD0 });
            WriteToken(reply, 0xAD, ack.ToArray());
            reply.Write(EnvChange(1, database, "master"));
            // The client's packet size is echoed back as agreed, but Send still splits every reply
            // into packets of at most 4096 bytes, where SQL Server uses the agreed size.
            reply.Write(EnvChange(4, packetSize.ToString(), "4096"));
            var collation = new MemoryStream();
            collation.WriteByte(7);
            collation.WriteByte((byte)Collation.Length);
            collation.Write(Collation);
            collation.WriteByte(0);
            WriteToken(reply, 0xE3, collation.ToArray());
            reply.Write(Done(0, 0, 0xFD));
            return reply.ToArray();
        }

        byte[] ExecuteRpc(byte[] payload)
        {
            int at = AllHeadersLength(payload);
            ushort nameLength = BinaryPrimitives.ReadUInt16LittleEndian(payload.AsSpan(at));
            at += 2;
            // Only sp_executesql is run, whether it is named or given by its procedure id 10. SQL
            // Server runs any stored procedure an RPC names.
            if (nameLength == 0xFFFF)
            {
                ushort procId = BinaryPrimitives.ReadUInt16LittleEndian(payload.AsSpan(at));
                at += 2;
                if (procId != 10) return Error(2812, $"Could not find stored procedure with id {procId}.", 0xFE);
            }
            else
            {
                string name = Encoding.Unicode.GetString(payload, at, nameLength * 2);
                at += nameLength * 2;
                if (!name.Equals("sp_executesql", StringComparison.OrdinalIgnoreCase)) return Error(2812, $"Could not find stored procedure '{name}'.", 0xFE);
            }
            at += 2; // option flags
            var values = new List<KeyValuePair<string, object>>();
            while (at < payload.Length)
            {
                int nameChars = payload[at++];
                string name = Encoding.Unicode.GetString(payload, at, nameChars * 2);
                at += nameChars * 2 + 1; // name, status flags
                values.Add(new KeyValuePair<string, object>(name, ReadValue(payload, ref at)));
            }
            var statement = (string)values[0].Value;
            var parameters = values.Skip(2).ToDictionary(v => v.Key, v => v.Value, StringComparer.OrdinalIgnoreCase);
            return Execute(statement, parameters, true);
        }

        /// <summary>
        /// Reads one RPC parameter value of the types SqlClient sends for strings and integers.
        /// </summary>
        static object ReadValue(byte[] p, ref int at)
        {
            byte type = p[at++];
            switch (type)
            {
                case 0xE7: // NVARCHAR
                case 0xA7: // VARCHAR
                    {
                        ushort max = BinaryPrimitives.ReadUInt16LittleEndian(p.AsSpan(at));
                        at += 2 + 5;
                        var encoding = type == 0xE7 ? Encoding.Unicode : Encoding.Latin1;
                        if (max == 0xFFFF)
                        {
                            ulong total = BinaryPrimitives.ReadUInt64LittleEndian(p.AsSpan(at));
                            at += 8;
                            if (total == ulong.MaxValue) return null;
                            var text = new MemoryStream();
                            while (true)
                            {
                                int chunk = (int)BinaryPrimitives.ReadUInt32LittleEndian(p.AsSpan(at));
                                at += 4;
                                if (chunk == 0) break;
                                text.Write(p, at, chunk);
                                at += chunk;
                            }
                            return encoding.GetString(text.ToArray());
                        }
                        ushort length = BinaryPrimitives.ReadUInt16LittleEndian(p.AsSpan(at));
                        at += 2;
                        if (length == 0xFFFF) return null;
                        var value = encoding.GetString(p, at, length);
                        at += length;
                        return value;
                    }
                case 0x26: // INTN
                    {
                        at++; // max length
                        int length = p[at++];
                        long value = length switch
                        {
                            0 => 0,
                            1 => p[at],
                            2 => BinaryPrimitives.ReadInt16LittleEndian(p.AsSpan(at)),
                            4 => BinaryPrimitives.ReadInt32LittleEndian(p.AsSpan(at)),
                            _ => BinaryPrimitives.ReadInt64LittleEndian(p.AsSpan(at))
                        };
                        at += length;
                        return length == 0 ? null : value;
                    }
                // Other parameter types, such as bit, datetime or varbinary, throw here, though
                // SQL Server accepts them.
                default:
                    throw new NotSupportedException($"Parameter type 0x{type:X2} is not supported by this stand-in.");
            }
        }

        /// <summary>
        /// Runs a batch and writes its result sets, or the error, with DONE tokens (DONEINPROC and
        /// DONEPROC inside an RPC).
        /// </summary>
        byte[] Execute(string sql, Dictionary<string, object> parameters, bool inProc)
        {
            var reply = new MemoryStream();
            byte done = inProc ? (byte)0xFF : (byte)0xFD;
            try
            {
                string before = database;
                var result = engine.Execute(sql, parameters, ref database);
                if (database != before) reply.Write(EnvChange(1, database, before));
                foreach (var set in result.Sets)
                {
                    reply.Write(ColumnMetadata(set.Columns));
                    foreach (var row in set.Rows) reply.Write(Row(row));
                    reply.Write(Done(0x10 | 0x01, set.Rows.Count, done));
                }
                if (inProc)
                {
                    reply.Write(Done(0x10, result.RecordsAffected, 0xFF));
                    reply.Write(new byte[] { 0x79, 0, 0, 0, 0 });
                    reply.Write(Done(0, 0, 0xFE));
                }
                else
                {
                    reply.Write(Done(0x10, result.RecordsAffected, 0xFD));
                }
            }
            catch (SqlError e)
            {
                reply.Write(Error(e.Number, e.Message, inProc ? (byte)0xFE : (byte)0xFD));
            }
            return reply.ToArray();
        }

        /// <summary>
        /// Every column is announced as nvarchar(4000), whatever its type in SQLite, and Row sends
        /// each value as text. SQL Server sends each column in its own type.
        /// </summary>
        static byte[] ColumnMetadata(IList<string> columns)
        {
            var m = new MemoryStream();
            m.WriteByte(0x81);
            m.Write(BitConverter.GetBytes((ushort)columns.Count));
            foreach (var column in columns)
            {
                m.Write(new byte[] { 0, 0, 0, 0, 0x01, 0x00, 0xE7 });
                m.Write(BitConverter.GetBytes((ushort)8000));
                m.Write(Collation);
                WriteBVarChar(m, column);
            }
            return m.ToArray();
        }

        static byte[] Row(IList<string> values)
        {
            var m = new MemoryStream();
            m.WriteByte(0xD1);
            foreach (var value in values)
            {
                if (value == null) { m.Write(BitConverter.GetBytes((ushort)0xFFFF)); continue; }
                // Text longer than 4000 characters is cut to fit the announced column size, where
                // SQL Server returns the whole value.
                var bytes = Encoding.Unicode.GetBytes(value.Length > 4000 ? value.Substring(0, 4000) : value);
                m.Write(BitConverter.GetBytes((ushort)bytes.Length));
                m.Write(bytes);
            }
            return m.ToArray();
        }

        static byte[] Done(ushort status, long rows, byte token)
        {
            var m = new byte[13];
            m[0] = token;
            BinaryPrimitives.WriteUInt16LittleEndian(m.AsSpan(1), status);
            BinaryPrimitives.WriteInt64LittleEndian(m.AsSpan(5), rows);
            return m;
        }

        static byte[] Error(int number, string message, byte doneToken)
        {
            var body = new MemoryStream();
            body.Write(BitConverter.GetBytes(number));
            // Every error goes out with state 1 and severity 16, where SQL Server's state and
            // severity depend on the error.
            body.WriteByte(1); // state
            body.WriteByte(16); // class
            body.Write(BitConverter.GetBytes((ushort)message.Length));
            body.Write(Encoding.Unicode.GetBytes(message));
            WriteBVarChar(body, "127.0.0.1");
            WriteBVarChar(body, "");
            body.Write(BitConverter.GetBytes(1));
            var m = new MemoryStream();
            WriteToken(m, 0xAA, body.ToArray());
            if (doneToken == 0xFE) m.Write(new byte[] { 0x79, 1, 0, 0, 0 });
            m.Write(Done(0x02, 0, doneToken));
            return m.ToArray();
        }

        static byte[] EnvChange(byte type, string newValue, string oldValue)
        {
            var body = new MemoryStream();
            body.WriteByte(type);
            WriteBVarChar(body, newValue);
            WriteBVarChar(body, oldValue);
            var m = new MemoryStream();
            WriteToken(m, 0xE3, body.ToArray());
            return m.ToArray();
        }

        static void WriteToken(Stream s, byte token, byte[] body)
        {
            s.WriteByte(token);
            s.Write(BitConverter.GetBytes((ushort)body.Length));
            s.Write(body);
        }

        static void WriteBVarChar(Stream s, string value)
        {
            s.WriteByte((byte)value.Length);
            s.Write(Encoding.Unicode.GetBytes(value));
        }
    }
}

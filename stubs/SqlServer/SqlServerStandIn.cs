// A plain stand-in for the SQL Server that holds the server database: no package served here is a
// SQL Server or speaks its wire protocol (TDS). It listens on a local TCP port and answers only what
// SqlClient sends for a SQL login and a SQL batch: pre-login (no encryption), login, and batches,
// which it runs on a SQLite file and answers with their columns (all as nvarchar), rows and done
// count, or with an error message. The SQLite file is made from countries.sql beside this program.
using System;
using System.Collections.Generic;
using System.IO;
using System.Net;
using System.Net.Sockets;
using System.Text;
using System.Threading;
using Mono.Data.Sqlite;

namespace SqlServerStandIn
{
    static class Program
    {
        static string database;

        static void Main(string[] args)
        {
            // Listens on 14330 unless a port is given, not on SQL Server's default port 1433.
            int port = args.Length > 0 ? int.Parse(args[0]) : 14330;
            database = args.Length > 1 ? args[1] : Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "server.db");
            if (!File.Exists(database))
            {
                using (var connection = Open())
                using (var command = new SqliteCommand(File.ReadAllText(Path.Combine(AppDomain.CurrentDomain.BaseDirectory, "countries.sql")), connection))
                    command.ExecuteNonQuery();
            }
            var listener = new TcpListener(IPAddress.Loopback, port);
            listener.Start();
            Console.WriteLine("SQL Server stand-in listening on 127.0.0.1," + port + "; data " + Path.GetFullPath(database));
            while (true)
            {
                TcpClient client = listener.AcceptTcpClient();
                new Thread(() => Serve(client)) { IsBackground = true }.Start();
            }
        }

        static SqliteConnection Open()
        {
            var connection = new SqliteConnection("Data Source=" + database);
            connection.Open();
            return connection;
        }

        static void Serve(TcpClient client)
        {
            using (client)
            using (NetworkStream stream = client.GetStream())
            {
                try
                {
                    byte type;
                    byte[] message;
                    while ((message = Read(stream, out type)) != null)
                    {
                        // Other message types, such as RPC requests or attention signals, get no
                        // reply here, whereas SQL Server answers them.
                        if (type == 0x12) Send(stream, PreLoginResponse());
                        else if (type == 0x10) Send(stream, LoginResponse());
                        else if (type == 0x01) Send(stream, Batch(message));
                    }
                }
                catch (IOException)
                {
                }
            }
        }

        /// <summary>Reads one message: its packets up to the one marked end of message.</summary>
        static byte[] Read(Stream stream, out byte type)
        {
            var message = new MemoryStream();
            type = 0;
            while (true)
            {
                byte[] header = ReadExactly(stream, 8);
                if (header == null) return null;
                type = header[0];
                int length = (header[2] << 8) | header[3];
                byte[] payload = ReadExactly(stream, length - 8);
                if (payload == null) return null;
                message.Write(payload, 0, payload.Length);
                if ((header[1] & 0x01) != 0) return message.ToArray();
            }
        }

        static byte[] ReadExactly(Stream stream, int count)
        {
            var buffer = new byte[count];
            for (int read = 0; read < count;)
            {
                int n = stream.Read(buffer, read, count - read);
                if (n == 0) return null;
                read += n;
            }
            return buffer;
        }

        /// <summary>Sends a tabular result in packets of at most 4096 bytes.</summary>
        static void Send(Stream stream, byte[] data)
        {
            byte packetId = 1;
            for (int offset = 0; offset == 0 || offset < data.Length; offset += 4088)
            {
                int size = Math.Min(4088, data.Length - offset);
                bool last = offset + size >= data.Length;
                var header = new byte[] { 0x04, (byte)(last ? 1 : 0), (byte)((size + 8) >> 8), (byte)(size + 8), 0, 0, packetId++, 0 };
                stream.Write(header, 0, 8);
                stream.Write(data, offset, size);
            }
            stream.Flush();
        }

        static byte[] PreLoginResponse()
        {
            // VERSION, ENCRYPTION = not supported, INSTOPT, THREADID, MARS, then the terminator.
            var options = new[] { new byte[] { 0, 0, 0, 0, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[] { 0, 0, 0, 0 }, new byte[] { 0 } };
            var data = new MemoryStream();
            int offset = options.Length * 5 + 1;
            for (int i = 0; i < options.Length; i++)
            {
                data.Write(new byte[] { (byte)i, (byte)(offset >> 8), (byte)offset, 0, (byte)options[i].Length }, 0, 5);
                offset += options[i].Length;
            }
            data.WriteByte(0xFF);
            foreach (var option in options) data.Write(option, 0, option.Length);
            return data.ToArray();
        }

        /// <summary>
        /// Any login is accepted without checking the name or password, and only a login
        /// acknowledgement and DONE are sent, without the environment-change tokens SQL Server
        /// adds.
        /// </summary>
        static byte[] LoginResponse()
        {
            var ack = new Tokens();
            ack.Byte(1).Bytes(0x74, 0x00, 0x00, 0x04).BVarChar("SQL Server stand-in").Bytes(16, 0, 0, 0);
            var tokens = new Tokens();
            tokens.Byte(0xAD).UShort(ack.Length).Append(ack);
            return tokens.Done(0, 0).ToArray();
        }

        /// <summary>Runs the batch's SQL, which follows the ALL_HEADERS block, on the SQLite file.</summary>
        static byte[] Batch(byte[] message)
        {
            int headers = BitConverter.ToInt32(message, 0);
            string sql = Encoding.Unicode.GetString(message, headers, message.Length - headers);
            var tokens = new Tokens();
            try
            {
                // Each batch opens its own SQLite connection, so no transaction or temporary table
                // lasts to the next batch, as it would in one SQL Server session.
                using (var connection = Open())
                using (var command = new SqliteCommand(sql, connection))
                using (var reader = command.ExecuteReader())
                {
                    if (reader.FieldCount == 0) return tokens.Done(0x10, reader.RecordsAffected).ToArray();
                    tokens.Byte(0x81).UShort(reader.FieldCount);
                    // Every column is declared as nvarchar whatever its SQLite type, and values
                    // are sent as invariant-culture text, whereas SQL Server sends each column's
                    // own type.
                    for (int i = 0; i < reader.FieldCount; i++)
                        tokens.Bytes(0, 0, 0, 0, 0x09, 0x00, 0xE7).UShort(8000).Bytes(0x09, 0x04, 0xD0, 0x00, 0x34).BVarChar(reader.GetName(i));
                    long rows = 0;
                    while (reader.Read())
                    {
                        tokens.Byte(0xD1);
                        for (int i = 0; i < reader.FieldCount; i++)
                        {
                            if (reader.IsDBNull(i)) tokens.UShort(0xFFFF);
                            else
                            {
                                byte[] text = Encoding.Unicode.GetBytes(Convert.ToString(reader.GetValue(i), System.Globalization.CultureInfo.InvariantCulture));
                                tokens.UShort(text.Length).Bytes(text);
                            }
                        }
                        rows++;
                    }
                    return tokens.Done(0x10, rows).ToArray();
                }
            }
            catch (SqliteException ex)
            {
                var error = new Tokens();
                // Every SQLite failure is reported with the same fixed error number, state and
                // class, whereas SQL Server sends the ones for the actual error.
                error.Int(208).Byte(1).Byte(16).USVarChar(ex.Message).BVarChar("stand-in").BVarChar("").Int(1);
                tokens = new Tokens();
                tokens.Byte(0xAA).UShort(error.Length).Append(error);
                return tokens.Done(0x02, 0).ToArray();
            }
        }

        /// <summary>A little-endian TDS token stream.</summary>
        class Tokens
        {
            readonly MemoryStream data = new MemoryStream();

            public int Length { get { return (int)data.Length; } }

            public Tokens Bytes(params byte[] bytes) { data.Write(bytes, 0, bytes.Length); return this; }
            public Tokens Byte(int value) { return Bytes((byte)value); }
            public Tokens UShort(int value) { return Bytes((byte)value, (byte)(value >> 8)); }
            public Tokens Int(int value) { return Bytes(BitConverter.GetBytes(value)); }
            public Tokens BVarChar(string text) { return Byte(text.Length).Bytes(Encoding.Unicode.GetBytes(text)); }
            public Tokens USVarChar(string text) { return UShort(text.Length).Bytes(Encoding.Unicode.GetBytes(text)); }
            public Tokens Append(Tokens other) { return Bytes(other.ToArray()); }
            public Tokens Done(int status, long rows) { return Byte(0xFD).UShort(status).UShort(0).Bytes(BitConverter.GetBytes(rows)); }
            public byte[] ToArray() { return data.ToArray(); }
        }
    }
}

// Stand-in for the legacy Q/M SQL Server: speaks the part of TDS 7.4 that System.Data.SqlClient uses (pre-login
// without encryption, SQL login, SQL batches, RPC calls, attention) on 127.0.0.1 and answers from LegacyData.
namespace LegacyQmServer
{
    using System;
    using System.Collections.Generic;
    using System.IO;
    using System.Net;
    using System.Net.Sockets;
    using System.Text;
    using System.Threading;

    /// <summary>The TDS listener: one thread a connection, each request answered in full before the next is read.</summary>
    public sealed class TdsServer : IDisposable
    {
        const int PacketSize = 4096;
        const byte SqlBatch = 0x01, Rpc = 0x03, Reply = 0x04, Attention = 0x06, Login7 = 0x10, PreLogin = 0x12;
        const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10, DoneAttn = 0x20;
        static readonly byte[] Collation = { 0x09, 0x04, 0xD0, 0x00, 0x34 }; // Latin1_General_CI_AS

        readonly TcpListener _listener;
        readonly LegacyData _data;
        readonly List<TcpClient> _clients = new List<TcpClient>();
        int _nextSpid = 51;

        public TdsServer(int port, LegacyData data)
        {
            _listener = new TcpListener(IPAddress.Loopback, port);
            _data = data;
        }

        public int Port { get { return ((IPEndPoint)_listener.LocalEndpoint).Port; } }

        public void Start()
        {
            _listener.Start();
            new Thread(AcceptLoop) { IsBackground = true }.Start();
        }

        /// <summary>Stops listening and drops every open connection.</summary>
        public void Dispose()
        {
            _listener.Stop();
            lock (_clients)
            {
                foreach (TcpClient c in _clients) c.Close();
                _clients.Clear();
            }
        }

        void AcceptLoop()
        {
            try
            {
                while (true)
                {
                    TcpClient client = _listener.AcceptTcpClient();
                    lock (_clients) _clients.Add(client);
                    new Thread(() => Serve(client)) { IsBackground = true }.Start();
                }
            }
            catch (Exception) { } // the listener was stopped
        }

        void Serve(TcpClient client)
        {
            ushort spid = (ushort)Interlocked.Increment(ref _nextSpid);
            string database = null;
            try
            {
                NetworkStream stream = client.GetStream();
                byte type;
                byte[] msg;
                while ((msg = ReadMessage(stream, out type)) != null)
                {
                    TokenWriter w = new TokenWriter();
                    if (type == PreLogin)
                    {
                        Send(stream, PreLogin, spid, PreLoginReply());
                        continue;
                    }
                    if (type == Login7)
                    {
                        database = Login(msg, w);
                        Send(stream, Reply, spid, w.ToArray());
                        if (database == null) break;
                        continue;
                    }
                    if (database == null) break; // nothing but the handshake before a login
                    if (type == SqlBatch) Batch(msg, database, w);
                    else if (type == Rpc) Call(msg, database, w);
                    else if (type == Attention) w.Done(0xFD, DoneAttn, 0);
                    else break;
                    Send(stream, Reply, spid, w.ToArray());
                }
            }
            catch (Exception) { } // the peer or Dispose closed the connection
            finally
            {
                lock (_clients) _clients.Remove(client);
                client.Close();
            }
        }

        #region Requests

        static byte[] PreLoginReply()
        {
            // Options VERSION, ENCRYPTION (2 = not supported, so nothing is encrypted), INSTOPT, THREADID, MARS.
            byte[][] values = { new byte[] { 11, 0, 0x0C, 0x38, 0, 0 }, new byte[] { 2 }, new byte[] { 0 }, new byte[4], new byte[] { 0 } };
            MemoryStream ms = new MemoryStream();
            int offset = values.Length * 5 + 1;
            for (int i = 0; i < values.Length; i++)
            {
                ms.WriteByte((byte)i);
                ms.WriteByte((byte)(offset >> 8)); ms.WriteByte((byte)offset);
                ms.WriteByte(0); ms.WriteByte((byte)values[i].Length);
                offset += values[i].Length;
            }
            ms.WriteByte(0xFF);
            foreach (byte[] v in values) ms.Write(v, 0, v.Length);
            return ms.ToArray();
        }

        /// <summary>Reads LOGIN7: user sa and a database of the data file; returns the database, or null when refused.</summary>
        string Login(byte[] msg, TokenWriter w)
        {
            string user = LoginString(msg, 40);
            string database = LoginString(msg, 68);
            if (database.Length == 0) database = "master";
            // The password in LOGIN7 is never read, so any password is accepted for user sa; SQL
            // Server checks the password and refuses a wrong one with error 18456.
            if (!string.Equals(user, "sa", StringComparison.OrdinalIgnoreCase))
            {
                w.Error(18456, 14, "Login failed for user '" + user + "'.");
                w.Done(0xFD, DoneError, 0);
                return null;
            }
            string known = _data.FindDatabase(database);
            if (known == null)
            {
                w.Error(4060, 11, "Cannot open database \"" + database + "\" requested by the login. The login failed.");
                w.Error(18456, 14, "Login failed for user '" + user + "'.");
                w.Done(0xFD, DoneError, 0);
                return null;
            }
            w.EnvChange(1, known, "master");
            // The packet size is fixed at 4096 in this stub, whatever size the client asked for in
            // LOGIN7; SQL Server grants the requested size within its limits.
            w.EnvChange(4, PacketSize.ToString(), PacketSize.ToString());
            w.Byte(0xE3); w.UShort(8); w.Byte(7); w.Byte(5); w.Bytes(Collation); w.Byte(0);
            byte[] name = Encoding.Unicode.GetBytes("LegacyQmServer");
            w.Byte(0xAD); w.UShort((ushort)(1 + 4 + 1 + name.Length + 4));
            // The LOGINACK always names TDS 7.4, whatever version the client sent; SQL Server
            // answers with the version it settles on with the client.
            w.Byte(1); w.Bytes(new byte[] { 0x74, 0, 0, 0x04 }); // TDS 7.4, high byte first
            w.Byte((byte)(name.Length / 2)); w.Bytes(name);
            w.Bytes(new byte[] { 11, 0, 0x0C, 0x38 });
            w.Done(0xFD, 0, 0);
            return known;
        }

        static string LoginString(byte[] msg, int at)
        {
            int offset = BitConverter.ToUInt16(msg, at), length = BitConverter.ToUInt16(msg, at + 2);
            return Encoding.Unicode.GetString(msg, offset, length * 2);
        }

        void Batch(byte[] msg, string database, TokenWriter w)
        {
            int pos = BitConverter.ToInt32(msg, 0); // skip ALL_HEADERS
            string sql = Encoding.Unicode.GetString(msg, pos, msg.Length - pos);
            Answer(w, 0xFD, () => _data.Query(database, sql));
        }

        void Call(byte[] msg, string database, TokenWriter w)
        {
            if (Answer(w, 0xFF, () => Call(msg, database)))
            {
                // The return status is always 0 in this stub; SQL Server sends the value the
                // procedure returned.
                w.Byte(0x79); w.Int(0); // RETURNSTATUS
                w.Done(0xFE, 0, 0);
            }
        }

        List<ResultSet> Call(byte[] msg, string database)
        {
            int pos = BitConverter.ToInt32(msg, 0);
            int nameLength = BitConverter.ToUInt16(msg, pos);
            pos += 2;
            string proc = nameLength == 0xFFFF ? "#" + BitConverter.ToUInt16(msg, pos) : Encoding.Unicode.GetString(msg, pos, nameLength * 2);
            pos += nameLength == 0xFFFF ? 2 : nameLength * 2;
            pos += 2; // option flags
            Dictionary<string, object> parms = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            while (pos < msg.Length)
            {
                int n = msg[pos++];
                string name = Encoding.Unicode.GetString(msg, pos, n * 2);
                pos += n * 2 + 1; // name, status flags
                parms[name] = ReadValue(msg, ref pos);
            }
            return _data.Call(database, proc, parms);
        }

        /// <summary>Writes the result sets, or the error the data layer raised; true when it succeeded.</summary>
        static bool Answer(TokenWriter w, byte doneToken, Func<List<ResultSet>> run)
        {
            List<ResultSet> sets;
            try
            {
                sets = run();
            }
            catch (Exception ex)
            {
                SqlError e = ex as SqlError ?? new SqlError(50000, 16, ex.Message);
                w.Error(e.Number, e.Class, e.Message);
                w.Done(doneToken == 0xFF ? (byte)0xFE : doneToken, DoneError, 0);
                return false;
            }
            for (int i = 0; i < sets.Count; i++)
            {
                w.ResultSet(sets[i]);
                bool last = i == sets.Count - 1 && doneToken == 0xFD;
                w.Done(doneToken, (ushort)(DoneCount | (last ? 0 : DoneMore)), sets[i].Rows.Count);
            }
            if (sets.Count == 0 && doneToken == 0xFD) w.Done(0xFD, 0, 0);
            return true;
        }

        /// <summary>Reads one RPC parameter value after its TYPE_INFO: the nullable int and bit types and (n)varchar.</summary>
        static object ReadValue(byte[] msg, ref int pos)
        {
            byte type = msg[pos++];
            switch (type)
            {
                case 0x26: // INTN
                case 0x68: // BITN
                    {
                        int len = msg[pos + 1];
                        pos += 2;
                        long v = len == 1 ? msg[pos] : len == 2 ? BitConverter.ToInt16(msg, pos)
                            : len == 4 ? BitConverter.ToInt32(msg, pos) : len == 8 ? BitConverter.ToInt64(msg, pos) : 0;
                        pos += len;
                        if (len == 0) return DBNull.Value;
                        return type == 0x68 ? (object)(v != 0) : v;
                    }
                case 0xE7: // NVARCHAR
                case 0xA7: // VARCHAR
                    {
                        pos += 2 + 5; // max length, collation
                        int len = BitConverter.ToUInt16(msg, pos);
                        pos += 2;
                        if (len == 0xFFFF) return DBNull.Value;
                        string s = type == 0xE7 ? Encoding.Unicode.GetString(msg, pos, len) : Encoding.GetEncoding(1252).GetString(msg, pos, len);
                        pos += len;
                        return s;
                    }
                default:
                    // Any other parameter type (datetime, decimal, varbinary and so on) fails the
                    // whole call: the throw happens inside the lambda that Answer runs, so the
                    // client gets error 50000, severity 16. SQL Server accepts these types.
                    throw new NotSupportedException("Parameter type 0x" + type.ToString("X2") + " is not served by the stand-in.");
            }
        }

        #endregion

        #region Packets

        /// <summary>Reads the packets of one message up to the one marked end-of-message; null when the peer closed.</summary>
        static byte[] ReadMessage(Stream s, out byte type)
        {
            MemoryStream body = new MemoryStream();
            byte[] header = new byte[8];
            type = 0;
            while (true)
            {
                if (!ReadFully(s, header, 8)) return null;
                type = header[0];
                int length = (header[2] << 8) | header[3];
                byte[] data = new byte[length - 8];
                if (!ReadFully(s, data, data.Length)) return null;
                body.Write(data, 0, data.Length);
                if ((header[1] & 0x01) != 0) return body.ToArray();
            }
        }

        static bool ReadFully(Stream s, byte[] buffer, int count)
        {
            int read = 0;
            while (read < count)
            {
                int n = s.Read(buffer, read, count - read);
                if (n <= 0) return false;
                read += n;
            }
            return true;
        }

        static void Send(Stream s, byte type, ushort spid, byte[] payload)
        {
            int offset = 0;
            byte packetId = 1;
            do
            {
                int chunk = Math.Min(PacketSize - 8, payload.Length - offset);
                bool last = offset + chunk == payload.Length;
                int length = chunk + 8;
                byte[] header = { type, (byte)(last ? 1 : 0), (byte)(length >> 8), (byte)length, (byte)(spid >> 8), (byte)spid, packetId++, 0 };
                s.Write(header, 0, 8);
                s.Write(payload, offset, chunk);
                offset += chunk;
            } while (offset < payload.Length);
            s.Flush();
        }

        #endregion

        /// <summary>Builds the token stream of a reply.</summary>
        sealed class TokenWriter
        {
            readonly MemoryStream _ms = new MemoryStream();

            public byte[] ToArray() { return _ms.ToArray(); }
            public void Byte(byte b) { _ms.WriteByte(b); }
            public void Bytes(byte[] b) { _ms.Write(b, 0, b.Length); }
            public void UShort(ushort v) { Bytes(BitConverter.GetBytes(v)); }
            public void Int(int v) { Bytes(BitConverter.GetBytes(v)); }

            public void BString(string s)
            {
                Byte((byte)s.Length);
                Bytes(Encoding.Unicode.GetBytes(s));
            }

            public void EnvChange(byte kind, string newValue, string oldValue)
            {
                Byte(0xE3);
                UShort((ushort)(3 + 2 * (newValue.Length + oldValue.Length)));
                Byte(kind); BString(newValue); BString(oldValue);
            }

            public void Error(int number, byte severity, string text)
            {
                byte[] msg = Encoding.Unicode.GetBytes(text), server = Encoding.Unicode.GetBytes("LEGACYQM");
                Byte(0xAA);
                UShort((ushort)(4 + 1 + 1 + 2 + msg.Length + 1 + server.Length + 1 + 4));
                Int(number); Byte(1); Byte(severity);
                UShort((ushort)text.Length); Bytes(msg);
                BString("LEGACYQM");
                Byte(0);
                // The line number is always 1 in this stub; SQL Server reports the line of the
                // batch or procedure that raised the error.
                Int(1);
            }

            public void Done(byte token, ushort status, long rows)
            {
                // The current-command field is the fixed 0xC1 for every DONE, DONEPROC and
                // DONEINPROC; SQL Server sets it per statement.
                Byte(token); UShort(status); UShort(0xC1); Bytes(BitConverter.GetBytes(rows));
            }

            /// <summary>COLMETADATA and one ROW token a row.</summary>
            public void ResultSet(ResultSet set)
            {
                Byte(0x81);
                UShort((ushort)set.Columns.Count);
                foreach (Column c in set.Columns)
                {
                    Int(0); // user type
                    UShort((ushort)(c.Nullable ? 1 : 0));
                    // Like SQL Server, a NOT NULL column has the fixed type, a nullable one the type with a length byte:
                    // SqlClient reads a NOT NULL INTN as the fixed INT4.
                    switch (c.Type)
                    {
                        case SqlType.Int: if (c.Nullable) { Byte(0x26); Byte(4); } else Byte(0x38); break;
                        case SqlType.SmallInt: if (c.Nullable) { Byte(0x26); Byte(2); } else Byte(0x34); break;
                        case SqlType.Bit: if (c.Nullable) { Byte(0x68); Byte(1); } else Byte(0x32); break;
                        case SqlType.Money: if (c.Nullable) { Byte(0x6E); Byte(8); } else Byte(0x3C); break;
                        default: Byte(0xE7); UShort(8000); Bytes(Collation); break;
                    }
                    BString(c.Name);
                }
                foreach (object[] row in set.Rows)
                {
                    Byte(0xD1);
                    for (int i = 0; i < row.Length; i++)
                    {
                        object v = row[i];
                        Column c = set.Columns[i];
                        if (c.Type != SqlType.NVarChar && c.Nullable)
                        {
                            if (v == null || v is DBNull) { Byte(0); continue; }
                            Byte((byte)(c.Type == SqlType.Int ? 4 : c.Type == SqlType.SmallInt ? 2 : c.Type == SqlType.Bit ? 1 : 8));
                        }
                        switch (c.Type)
                        {
                            case SqlType.Int: Int(Convert.ToInt32(v)); break;
                            case SqlType.SmallInt: Bytes(BitConverter.GetBytes(Convert.ToInt16(v))); break;
                            case SqlType.Bit: Byte((byte)(Convert.ToBoolean(v) ? 1 : 0)); break;
                            case SqlType.Money:
                                long m = (long)decimal.Round(Convert.ToDecimal(v) * 10000m);
                                Int((int)(m >> 32)); Int((int)m);
                                break;
                            default:
                                if (v == null || v is DBNull) UShort(0xFFFF);
                                else
                                {
                                    byte[] b = Encoding.Unicode.GetBytes(v.ToString());
                                    UShort((ushort)b.Length); Bytes(b);
                                }
                                break;
                        }
                    }
                }
            }
        }
    }
}

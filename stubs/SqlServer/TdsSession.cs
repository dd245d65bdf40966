// Stand-in for SQL Server (part of the small SQL Server replacement, not SQL Server): one client connection
// speaking TDS 7.x as Mono's System.Data.SqlClient does: PRELOGIN, LOGIN7, SQL batches, RPC (sp_executesql),
// transaction-manager requests; results as COLMETADATA/ROW/DONE tokens.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Net.Sockets;
using System.Numerics;
using System.Text;
using System.Threading;

namespace MSRP.Stubs.SqlServer
{
    /// <summary>
    /// Serves one TCP client as a small SQL Server lookalike. Run reads whole TDS messages and
    /// dispatches each by packet type, and the handlers append reply tokens to m_Out, which Flush
    /// splits into reply packets. Login must come before batches, RPC or transaction requests,
    /// because it creates the SqlEngine those handlers use and sets the packet size and TDS version
    /// that later steps read. Results reach the client through Emit, which the engine calls back
    /// once per statement. The collation and varchar encoding are static and need ChooseCollation
    /// to have run first.
    /// </summary>
    internal sealed class TdsSession
    {
        // packet types
        const byte PktBatch = 0x01, PktReply = 0x04, PktRpc = 0x03, PktTransaction = 0x0E,
                   PktLogin7 = 0x10, PktPrelogin = 0x12;
        // tokens
        const byte TokColMetadata = 0x81, TokTabName = 0xA4, TokColInfo = 0xA5, TokError = 0xAA, TokLoginAck = 0xAD,
                   TokRow = 0xD1, TokEnvChange = 0xE3, TokDone = 0xFD, TokDoneProc = 0xFE, TokDoneInProc = 0xFF,
                   TokReturnStatus = 0x79;
        const ushort DoneMore = 0x01, DoneError = 0x02, DoneCount = 0x10;

        static int s_NextSpid = 51;
        static byte[] s_Collation;
        static Encoding s_VarEncoding;
        static long s_NextTransaction = 1;

        readonly TcpClient m_Client;
        readonly string m_DbPath;
        NetworkStream m_Stream;
        SqlEngine m_Engine;
        int m_PacketSize = 4096;
        uint m_TdsVersion = 0x74000004;
        string m_Database = "master";
        readonly int m_Spid;
        long m_Transaction;
        MemoryStream m_Out = new MemoryStream();

        public TdsSession(TcpClient client, string dbPath)
        {
            m_Client = client;
            m_DbPath = dbPath;
            m_Spid = Interlocked.Increment(ref s_NextSpid);
        }

        /// <summary>Collation announced at login: Chinese_PRC_CI_AS (code page 936) when Mono has that code
        /// page (I18N.CJK), otherwise Latin1_General_CI_AS; varchar parameters come in that code page.</summary>
        public static void ChooseCollation()
        {
            int lcid = 0x0804;
            try { s_VarEncoding = Encoding.GetEncoding(936); }
            catch (Exception)
            {
                lcid = 0x0409;
                try { s_VarEncoding = Encoding.GetEncoding(1252); }
                catch (Exception) { s_VarEncoding = Encoding.GetEncoding(28591); }
            }
            int info = lcid | 0x00D00000;   // ignore case, kana type and width (_CI_AS)
            s_Collation = new byte[] { (byte)info, (byte)(info >> 8), (byte)(info >> 16), (byte)(info >> 24), 0 };
        }

        public void Run()
        {
            try
            {
                m_Client.NoDelay = true;
                m_Stream = m_Client.GetStream();
                byte type, status;
                byte[] msg;
                while ((msg = ReadMessage(out type, out status)) != null)
                {
                    // a pooled connection taken again: reset the session (0x08 also ends its transaction)
                    if ((status & 0x18) != 0 && m_Engine != null)
                    {
                        m_Engine.FmtOnly = m_Engine.NoBrowseTable = false;
                        if ((status & 0x08) != 0) m_Engine.Rollback();
                    }
                    switch (type)
                    {
                        case PktPrelogin: Prelogin(); break;
                        case PktLogin7: Login(msg); break;
                        case PktBatch: Batch(msg); break;
                        case PktRpc: Rpc(msg); break;
                        case PktTransaction: TransactionRequest(msg); break;
                        // Any unlisted type, including an attention (cancel) packet, ends the
                        // connection here, unlike SQL Server, which answers an attention with a
                        // DONE token carrying the attention flag.
                        default:
                            Console.Error.WriteLine("SqlServer: unsupported TDS packet type 0x" + type.ToString("X2"));
                            return;
                    }
                }
            }
            catch (IOException) { }
            catch (ObjectDisposedException) { }
            catch (Exception e) { Console.Error.WriteLine("SqlServer: " + e); }
            finally
            {
                if (m_Engine != null) m_Engine.Dispose();
                m_Client.Close();
            }
        }

        // ---------------------------------------------------------------- packets

        byte[] ReadMessage(out byte type, out byte status)
        {
            MemoryStream ms = new MemoryStream();
            byte[] header = new byte[8];
            type = status = 0;
            while (true)
            {
                if (!ReadFully(header, 8)) return null;
                if (ms.Length == 0) status = header[1];
                type = header[0];
                int length = (header[2] << 8) | header[3];
                byte[] data = new byte[length - 8];
                if (!ReadFully(data, data.Length)) return null;
                ms.Write(data, 0, data.Length);
                if ((header[1] & 0x01) != 0) return ms.ToArray();
            }
        }

        bool ReadFully(byte[] buf, int count)
        {
            int got = 0;
            while (got < count)
            {
                int n = m_Stream.Read(buf, got, count - got);
                if (n <= 0) return false;
                got += n;
            }
            return true;
        }

        void Flush() { Flush(PktReply); }

        void Flush(byte type)
        {
            byte[] payload = m_Out.ToArray();
            m_Out = new MemoryStream();
            int max = m_PacketSize - 8, pos = 0;
            byte packetId = 1;
            do
            {
                int n = Math.Min(max, payload.Length - pos);
                byte[] pkt = new byte[n + 8];
                pkt[0] = type;
                pkt[1] = (byte)(pos + n >= payload.Length ? 0x01 : 0x00);
                pkt[2] = (byte)((n + 8) >> 8);
                pkt[3] = (byte)(n + 8);
                pkt[4] = (byte)(m_Spid >> 8);
                pkt[5] = (byte)m_Spid;
                pkt[6] = packetId++;
                Buffer.BlockCopy(payload, pos, pkt, 8, n);
                m_Stream.Write(pkt, 0, pkt.Length);
                pos += n;
            } while (pos < payload.Length);
            m_Stream.Flush();
        }

        void W(byte b) { m_Out.WriteByte(b); }
        void W(byte[] b) { m_Out.Write(b, 0, b.Length); }
        void W16(int v) { W((byte)v); W((byte)(v >> 8)); }
        void W32(int v) { W16(v); W16(v >> 16); }
        void W64(long v) { W32((int)v); W32((int)(v >> 32)); }
        void BVarChar(string s) { W((byte)s.Length); W(Encoding.Unicode.GetBytes(s)); }
        void USVarChar(string s) { W16(s.Length); W(Encoding.Unicode.GetBytes(s)); }

        // ---------------------------------------------------------------- login

        void Prelogin()
        {
            // options: VERSION, ENCRYPTION (not supported), INSTOPT, THREADID, MARS (off)
            byte[][] data = {
                new byte[] { 11, 0, 0x07, 0xD0, 0, 0 },
                new byte[] { 0x02 },
                new byte[] { 0x00 },
                new byte[] { 0, 0, 0, 0 },
                new byte[] { 0x00 } };
            int offset = data.Length * 5 + 1;
            for (int i = 0; i < data.Length; i++)
            {
                W((byte)i);
                W((byte)(offset >> 8)); W((byte)offset);
                W((byte)(data[i].Length >> 8)); W((byte)data[i].Length);
                offset += data[i].Length;
            }
            W(0xFF);
            foreach (byte[] d in data) W(d);
            Flush();
        }

        void Login(byte[] msg)
        {
            m_TdsVersion = BitConverter.ToUInt32(msg, 4);
            int packetSize = BitConverter.ToInt32(msg, 8);
            if (packetSize >= 512 && packetSize <= 32767) m_PacketSize = packetSize;
            int dbOffset = BitConverter.ToUInt16(msg, 68), dbLength = BitConverter.ToUInt16(msg, 70);
            if (dbLength > 0) m_Database = Encoding.Unicode.GetString(msg, dbOffset, dbLength * 2);
            // Credentials are never checked, and the database named in the login is only echoed
            // back, since the engine always opens m_DbPath. SQL Server rejects a bad login with
            // error 18456 and fails with 4060 when the named database does not exist.
            try
            {
                m_Engine = new SqlEngine(m_DbPath);
            }
            catch (Exception e)
            {
                Error(4060, "Cannot open database \"" + m_Database + "\": " + e.Message);
                Done(TokDone, DoneError, 0, 0);
                Flush();
                return;
            }
            // ENVCHANGE database
            EnvChange(1, m_Database, "master");
            // ENVCHANGE collation
            W(TokEnvChange); W16(1 + 1 + s_Collation.Length + 1); W(7); W((byte)s_Collation.Length); W(s_Collation); W(0);
            // LOGINACK for the TDS version the client asks
            string prog = "Microsoft SQL Server";
            W(TokLoginAck); W16(1 + 4 + 1 + prog.Length * 2 + 4);
            W(1);
            W((byte)(m_TdsVersion >> 24)); W((byte)(m_TdsVersion >> 16)); W((byte)(m_TdsVersion >> 8)); W((byte)m_TdsVersion);
            BVarChar(prog);
            W(11); W(0); W(0x07); W(0xD0);
            EnvChange(4, m_PacketSize.ToString(CultureInfo.InvariantCulture), m_PacketSize.ToString(CultureInfo.InvariantCulture));
            Done(TokDone, 0, 0, 0);
            Flush();
        }

        void EnvChange(byte type, string newValue, string oldValue)
        {
            W(TokEnvChange); W16(1 + 1 + newValue.Length * 2 + 1 + oldValue.Length * 2);
            W(type); BVarChar(newValue); BVarChar(oldValue);
        }

        bool HasAllHeaders { get { return m_TdsVersion >= 0x72000000; } }

        int SkipAllHeaders(byte[] msg)
        {
            if (!HasAllHeaders || msg.Length < 4) return 0;
            int total = BitConverter.ToInt32(msg, 0);
            return total >= 4 && total <= msg.Length ? total : 0;
        }

        // ---------------------------------------------------------------- requests

        void Batch(byte[] msg)
        {
            int start = SkipAllHeaders(msg);
            string sql = Encoding.Unicode.GetString(msg, start, msg.Length - start);
            try
            {
                m_Engine.ExecuteBatch(sql, new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase), false, Emit);
                Done(TokDone, 0, 0, 0);
            }
            catch (SqlError e)
            {
                Error(e.Number, e.Message);
                Done(TokDone, DoneError, 0, 0);
            }
            Flush();
        }

        void Rpc(byte[] msg)
        {
            Reader r = new Reader(msg, SkipAllHeaders(msg));
            try
            {
                while (r.Pos < msg.Length)
                {
                    string name;
                    int nameLength = r.U16();
                    if (nameLength == 0xFFFF)
                    {
                        int procId = r.U16();
                        name = procId == 10 ? "sp_executesql" : "#" + procId;
                    }
                    else name = r.Unicode(nameLength);
                    r.U16();    // option flags
                    List<KeyValuePair<string, object>> prms = new List<KeyValuePair<string, object>>();
                    while (r.Pos < msg.Length && msg[r.Pos] != 0x80 && msg[r.Pos] != 0xFF && msg[r.Pos] != 0xFE)
                    {
                        string pname = r.Unicode(r.U8());
                        r.U8();     // status flags
                        prms.Add(new KeyValuePair<string, object>(pname, ReadValue(r)));
                    }
                    if (r.Pos < msg.Length) r.U8();
                    // SET options inside sp_executesql or a procedure last until it ends, as in SQL Server
                    bool fmtOnly = m_Engine.FmtOnly, noBrowseTable = m_Engine.NoBrowseTable;
                    try { RunRpc(name, prms); }
                    finally { m_Engine.FmtOnly = fmtOnly; m_Engine.NoBrowseTable = noBrowseTable; }
                }
                ReturnStatus(0);
                Done(TokDoneProc, 0, 0, 0);
            }
            catch (SqlError e)
            {
                Error(e.Number, e.Message);
                Done(TokDoneProc, DoneError, 0, 0);
            }
            Flush();
        }

        void RunRpc(string name, List<KeyValuePair<string, object>> prms)
        {
            if (string.Equals(name, "sp_executesql", StringComparison.OrdinalIgnoreCase))
            {
                if (prms.Count == 0) throw new SqlError(201, "Procedure or function 'sp_executesql' expects parameter '@statement', which was not supplied.");
                Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
                // The second parameter, sp_executesql's parameter declaration list, is skipped, so
                // values keep the types the client sent. SQL Server parses that list, converts
                // each value to its declared type and rejects undeclared parameters.
                for (int i = 2; i < prms.Count; i++)
                {
                    string key = prms[i].Key.StartsWith("@") ? prms[i].Key : "@" + prms[i].Key;
                    values[key] = prms[i].Value;
                }
                m_Engine.ExecuteBatch(Convert.ToString(prms[0].Value), values, true, Emit);
                return;
            }
            // Any procedure other than sp_executesql fails with 2812 here, including system
            // procedures such as sp_prepare or sp_prepexec that SQL Server provides.
            throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
        }

        void TransactionRequest(byte[] msg)
        {
            Reader r = new Reader(msg, SkipAllHeaders(msg));
            int request = r.U16();
            try
            {
                // Only begin, commit and rollback are handled here. Other requests, such as
                // savepoint or DTC requests, fall through and get a plain DONE without anything
                // being done, where SQL Server carries them out. The isolation level and name in a
                // begin request are ignored as well.
                switch (request)
                {
                    case 5:     // TM_BEGIN_XACT
                        m_Engine.BeginTransaction();
                        BeginTransactionEnv();
                        break;
                    case 7:     // TM_COMMIT_XACT
                    case 8:     // TM_ROLLBACK_XACT
                        if (request == 7) m_Engine.Commit(); else m_Engine.Rollback();
                        W(TokEnvChange); W16(1 + 1 + 1 + 8); W((byte)(request == 7 ? 9 : 10)); W(0); W(8); W64(m_Transaction);
                        m_Transaction = 0;
                        break;
                }
                Done(TokDone, 0, 0, 0);
            }
            catch (Exception e)
            {
                // Every failure here is reported as error 50000, not the specific number SQL
                // Server would raise.
                Error(50000, e.Message);
                Done(TokDone, DoneError, 0, 0);
            }
            Flush();
        }

        void BeginTransactionEnv()
        {
            m_Transaction = Interlocked.Increment(ref s_NextTransaction);
            W(TokEnvChange); W16(1 + 1 + 8 + 1); W(8); W(8); W64(m_Transaction); W(0);
        }

        // ---------------------------------------------------------------- results

        void Emit(StatementResult r)
        {
            byte done = r.InProc ? TokDoneInProc : TokDone;
            switch (r.Kind)
            {
                case ResultKind.Rows:
                    ColMetadata(r.Columns);
                    if (r.BaseTable != null) BrowseInfo(r);
                    if (!r.MetadataOnly)
                        foreach (object[] row in r.Rows) Row(r.Columns, row);
                    Done(done, (ushort)(DoneMore | (r.MetadataOnly ? 0 : DoneCount)), r.CurCmd, r.Rows.Count);
                    break;
                case ResultKind.Count:
                    Done(done, DoneMore | DoneCount, r.CurCmd, r.Count);
                    break;
                case ResultKind.Done:
                    Done(done, DoneMore, r.CurCmd, 0);
                    break;
                case ResultKind.ProcDone:
                    ReturnStatus(0);
                    Done(TokDoneProc, DoneMore, 0xE0, 0);
                    break;
            }
            if (m_Out.Length > 1 << 20) FlushPartial();
        }

        /// <summary>Sends the complete packets of a long reply early; the rest goes with the final Flush.</summary>
        void FlushPartial()
        {
            byte[] payload = m_Out.ToArray();
            int max = m_PacketSize - 8;
            int whole = (payload.Length - 1) / max * max;
            m_Out = new MemoryStream();
            for (int pos = 0; pos < whole; pos += max)
            {
                byte[] pkt = new byte[max + 8];
                pkt[0] = PktReply;
                pkt[2] = (byte)((max + 8) >> 8);
                pkt[3] = (byte)(max + 8);
                pkt[4] = (byte)(m_Spid >> 8);
                pkt[5] = (byte)m_Spid;
                Buffer.BlockCopy(payload, pos, pkt, 8, max);
                m_Stream.Write(pkt, 0, pkt.Length);
            }
            m_Out.Write(payload, whole, payload.Length - whole);
        }

        void Done(byte token, ushort status, byte curCmd, long count)
        {
            W(token); W16(status); W16(curCmd); W64(count);
        }

        void ReturnStatus(int value) { W(TokReturnStatus); W32(value); }

        void Error(int number, string message)
        {
            const string server = "SqlServer";
            W(TokError);
            W16(4 + 1 + 1 + 2 + message.Length * 2 + 1 + server.Length * 2 + 1 + 4);
            // Severity is always 16, state and line number always 1 and the procedure name always
            // empty, whatever the failure, while SQL Server reports the real values.
            W32(number); W(1); W(16);
            USVarChar(message); BVarChar(server); BVarChar("");
            W32(1);
        }

        void ColMetadata(List<Column> cols)
        {
            W(TokColMetadata); W16(cols.Count);
            foreach (Column c in cols)
            {
                W32(0);             // user type
                // Every column is announced as nullable, even ones SQL Server would mark NOT NULL.
                W16(0x0009);        // nullable, updatability unknown
                switch (c.Type)
                {
                    case ColType.SmallInt: W(0x26); W(2); break;
                    case ColType.Int: W(0x26); W(4); break;
                    case ColType.Bit: W(0x68); W(1); break;
                    case ColType.Decimal: W(0x6A); W(17); W(c.Precision); W(c.Scale); break;
                    case ColType.Float: W(0x6D); W(8); break;
                    case ColType.DateTime: W(0x6F); W(8); break;
                    case ColType.NVarChar: W(0xE7); W16(8000); W(s_Collation); break;
                    case ColType.NVarCharMax: W(0xE7); W16(0xFFFF); W(s_Collation); break;
                    case ColType.VarBinaryMax: W(0xA5); W16(0xFFFF); break;
                }
                string name = c.Name ?? "";
                BVarChar(name);
            }
        }

        void BrowseInfo(StatementResult r)
        {
            W(TokTabName); W16(1 + 2 + r.BaseTable.Length * 2);
            W(1); USVarChar(r.BaseTable);
            W(TokColInfo); W16(3 * r.Columns.Count);
            for (int i = 0; i < r.Columns.Count; i++)
            {
                Column c = r.Columns[i];
                W((byte)(i + 1));
                W((byte)c.TableNum);
                W((byte)(c.TableNum == 0 ? 0x04 : c.IsKey ? 0x08 : 0x00));
            }
        }

        void Row(List<Column> cols, object[] row)
        {
            W(TokRow);
            for (int i = 0; i < cols.Count; i++)
            {
                Column c = cols[i];
                object v = row[i];
                bool isNull = v == null || v is DBNull;
                switch (c.Type)
                {
                    case ColType.SmallInt:
                        if (isNull) W(0); else { W(2); W16((short)ToLong(v, "smallint")); }
                        break;
                    case ColType.Int:
                        if (isNull) W(0); else { W(4); W32((int)ToLong(v, "int")); }
                        break;
                    case ColType.Bit:
                        if (isNull) W(0); else { W(1); W((byte)(ToBool(v) ? 1 : 0)); }
                        break;
                    case ColType.Float:
                        if (isNull) W(0); else { W(8); W64(BitConverter.DoubleToInt64Bits(Convert.ToDouble(v is string ? ToDecimal(v) : v, CultureInfo.InvariantCulture))); }
                        break;
                    case ColType.Decimal:
                        if (isNull) W(0); else WriteDecimal(ToDecimal(v), c.Scale);
                        break;
                    case ColType.DateTime:
                        if (isNull) W(0); else WriteDateTime(ToDateTime(v));
                        break;
                    case ColType.NVarChar:
                        if (isNull) W16(0xFFFF);
                        else
                        {
                            byte[] b = Encoding.Unicode.GetBytes(ToText(v));
                            W16(b.Length); W(b);
                        }
                        break;
                    case ColType.NVarCharMax:
                        Plp(isNull ? null : Encoding.Unicode.GetBytes(ToText(v)));
                        break;
                    case ColType.VarBinaryMax:
                        Plp(isNull ? null : v as byte[] ?? Encoding.UTF8.GetBytes(ToText(v)));
                        break;
                }
            }
        }

        void Plp(byte[] b)
        {
            if (b == null) { W64(-1); return; }
            W64(b.Length);
            if (b.Length > 0) { W32(b.Length); W(b); }
            W32(0);
        }

        void WriteDecimal(decimal d, byte scale)
        {
            d = Math.Round(d, Math.Min((int)scale, 28), MidpointRounding.AwayFromZero);
            bool positive = d >= 0;
            d = Math.Abs(d);
            BigInteger bi = new BigInteger(d);
            decimal frac = d - decimal.Truncate(d);
            for (int i = 0; i < scale; i++)
            {
                frac *= 10;
                bi = bi * 10 + new BigInteger(decimal.Truncate(frac));
                frac -= decimal.Truncate(frac);
            }
            byte[] mag = bi.ToByteArray();
            W(17); W((byte)(positive ? 1 : 0));
            for (int i = 0; i < 16; i++) W(i < mag.Length ? mag[i] : (byte)0);
        }

        static readonly DateTime s_Base1900 = new DateTime(1900, 1, 1);

        void WriteDateTime(DateTime dt)
        {
            int days = (int)(dt.Date - s_Base1900).TotalDays;
            long ticks = (long)Math.Round(dt.TimeOfDay.Ticks / 10000.0 * 0.3);
            if (ticks >= 25920000) { days++; ticks = 0; }
            W(8); W32(days); W32((int)ticks);
        }

        // ---------------------------------------------------------------- conversions

        static SqlError ConversionError(object v, string type)
        {
            return new SqlError(245, "Conversion failed when converting the value '" + ToText(v) + "' to data type " + type + ".");
        }

        static long ToLong(object v, string type)
        {
            if (v is bool) return (bool)v ? 1 : 0;
            if (v is string)
            {
                decimal d;
                if (decimal.TryParse(((string)v).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return (long)decimal.Truncate(d);
                throw ConversionError(v, type);
            }
            if (v is DateTime || v is byte[]) throw ConversionError(v, type);
            return Convert.ToInt64(v is double ? Math.Truncate((double)v) : v, CultureInfo.InvariantCulture);
        }

        static bool ToBool(object v)
        {
            if (v is bool) return (bool)v;
            if (v is string)
            {
                string s = ((string)v).Trim();
                if (s.Equals("true", StringComparison.OrdinalIgnoreCase)) return true;
                if (s.Equals("false", StringComparison.OrdinalIgnoreCase)) return false;
                decimal d;
                if (decimal.TryParse(s, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d != 0;
                throw ConversionError(v, "bit");
            }
            return Convert.ToDouble(v, CultureInfo.InvariantCulture) != 0;
        }

        static decimal ToDecimal(object v)
        {
            if (v is bool) return (bool)v ? 1 : 0;
            if (v is string)
            {
                decimal d;
                if (decimal.TryParse(((string)v).Trim(), NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d;
                throw ConversionError(v, "decimal");
            }
            if (v is double) return (decimal)(double)v;
            return Convert.ToDecimal(v, CultureInfo.InvariantCulture);
        }

        static DateTime ToDateTime(object v)
        {
            if (v is DateTime) return (DateTime)v;
            DateTime dt;
            if (v is string && DateTime.TryParse((string)v, CultureInfo.InvariantCulture, DateTimeStyles.None, out dt)) return dt;
            throw ConversionError(v, "datetime");
        }

        static string ToText(object v)
        {
            if (v is string) return (string)v;
            if (v is DateTime) return ((DateTime)v).ToString(SqlFunctions.DateFormat, CultureInfo.InvariantCulture);
            if (v is bool) return (bool)v ? "1" : "0";
            if (v is double) return ((double)v).ToString("R", CultureInfo.InvariantCulture);
            if (v is byte[]) return "0x" + BitConverter.ToString((byte[])v).Replace("-", "");
            return Convert.ToString(v, CultureInfo.InvariantCulture);
        }

        // ---------------------------------------------------------------- RPC parameter values

        sealed class Reader
        {
            readonly byte[] m_Buf;
            public int Pos;
            public Reader(byte[] buf, int pos) { m_Buf = buf; Pos = pos; }
            public byte U8() { return m_Buf[Pos++]; }
            public int U16() { int v = BitConverter.ToUInt16(m_Buf, Pos); Pos += 2; return v; }
            public int I32() { int v = BitConverter.ToInt32(m_Buf, Pos); Pos += 4; return v; }
            public uint U32() { uint v = BitConverter.ToUInt32(m_Buf, Pos); Pos += 4; return v; }
            public long I64() { long v = BitConverter.ToInt64(m_Buf, Pos); Pos += 8; return v; }
            public byte[] Bytes(int n) { byte[] b = new byte[n]; Buffer.BlockCopy(m_Buf, Pos, b, 0, n); Pos += n; return b; }
            public string Unicode(int chars) { string s = Encoding.Unicode.GetString(m_Buf, Pos, chars * 2); Pos += chars * 2; return s; }
        }

        static byte[] ReadPlp(Reader r)
        {
            long total = r.I64();
            if (total == -1) return null;
            MemoryStream ms = new MemoryStream();
            while (true)
            {
                int chunk = r.I32();
                if (chunk == 0) break;
                ms.Write(r.Bytes(chunk), 0, chunk);
            }
            return ms.ToArray();
        }

        static object ReadValue(Reader r)
        {
            byte type = r.U8();
            int len;
            switch (type)
            {
                case 0x26:  // INTN
                    r.U8(); len = r.U8();
                    switch (len)
                    {
                        case 0: return DBNull.Value;
                        case 1: return r.U8();
                        case 2: return (short)r.U16();
                        case 4: return r.I32();
                        default: return r.I64();
                    }
                case 0x68:  // BITN
                    r.U8(); len = r.U8();
                    return len == 0 ? (object)DBNull.Value : r.U8() != 0;
                case 0x6D:  // FLTN
                    r.U8(); len = r.U8();
                    if (len == 0) return DBNull.Value;
                    return len == 4 ? (object)BitConverter.ToSingle(r.Bytes(4), 0) : BitConverter.Int64BitsToDouble(r.I64());
                case 0x6F:  // DATETIMN
                    r.U8(); len = r.U8();
                    return len == 0 ? (object)DBNull.Value : DateTimeValue(r, len);
                case 0x6C:  // NUMERICN
                {
                    r.U8(); r.U8(); int scale = r.U8();
                    len = r.U8();
                    if (len == 0) return DBNull.Value;
                    bool positive = r.U8() == 1;
                    BigInteger bi = new BigInteger(r.Bytes(len - 1).Concat0());
                    decimal d = (decimal)bi;
                    for (int i = 0; i < scale; i++) d /= 10;
                    return positive ? d : -d;
                }
                case 0xE7: case 0xA7:  // NVARCHAR, VARCHAR
                {
                    int max = r.U16();
                    r.Bytes(5);
                    byte[] b;
                    if (max == 0xFFFF) b = ReadPlp(r);
                    else
                    {
                        len = r.U16();
                        b = len == 0xFFFF ? null : r.Bytes(len);
                    }
                    if (b == null) return DBNull.Value;
                    return (type == 0xE7 ? Encoding.Unicode : s_VarEncoding).GetString(b);
                }
                case 0x22:  // IMAGE
                {
                    r.I32();
                    len = r.I32();
                    if (len == -1) return DBNull.Value;
                    return r.Bytes(len);
                }
                // Parameter types outside this list, such as datetime2, date, time,
                // uniqueidentifier, money or varbinary, are rejected with 8016, although SQL
                // Server accepts them.
                default:
                    throw new SqlError(8016, "Unsupported parameter type 0x" + type.ToString("X2") + " (SqlServer replacement).");
            }
        }

        static DateTime DateTimeValue(Reader r, int len)
        {
            if (len == 4) return s_Base1900.AddDays(r.U16()).AddMinutes(r.U16());
            int days = r.I32();
            uint ticks = r.U32();
            return s_Base1900.AddDays(days).AddMilliseconds(Math.Round(ticks / 0.3));
        }
    }

    internal static class ByteArrayExtensions
    {
        /// <summary>Little-endian magnitude with a 0 byte appended, so BigInteger reads it as positive.</summary>
        public static byte[] Concat0(this byte[] b)
        {
            byte[] r = new byte[b.Length + 1];
            Buffer.BlockCopy(b, 0, r, 0, b.Length);
            return r;
        }
    }
}

// Stand-in for SQL Server (part of the small SQL Server replacement, not SQL Server): runs T-SQL batches,
// the stored procedures of the init scripts and transactions on one SQLite connection per client connection.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.IO;
using System.Text;
using System.Text.RegularExpressions;
using Mono.Data.Sqlite;

namespace MSRP.Stubs.SqlServer
{
    internal enum ColType { TinyInt, SmallInt, Int, BigInt, Bit, Decimal, Float, DateTime, NVarChar, NVarCharMax, VarBinaryMax }

    internal sealed class Column
    {
        public string Name;
        public ColType Type;
        public byte Precision = 38, Scale;
        public bool ScaleFromValues;
        // browse-mode information (SET NO_BROWSETABLE ON)
        public int TableNum;
        public bool IsKey;
    }

    internal enum ResultKind { Rows, Count, Done, ProcDone }

    internal sealed class StatementResult
    {
        public ResultKind Kind;
        public List<Column> Columns;
        public List<object[]> Rows;
        public string BaseTable;
        public long Count;
        public byte CurCmd;
        public bool InProc;
        public bool MetadataOnly;
    }

    internal sealed class SqlError : Exception
    {
        public int Number;
        public SqlError(int number, string message) : base(message) { Number = number; }
    }

    internal sealed class SqlEngine : IDisposable
    {
        public const byte CmdSelect = 0xC1, CmdInsert = 0xC3, CmdDelete = 0xC4, CmdUpdate = 0xC5;

        SqliteConnection m_Conn;
        bool m_InTransaction;
        public bool FmtOnly, NoBrowseTable;

        static HashSet<string> s_BitColumns;
        static readonly object s_BitLock = new object();

        public SqlEngine(string dbPath)
        {
            m_Conn = new SqliteConnection("Data Source=" + dbPath + ";Version=3;Default Timeout=60");
            m_Conn.Open();
            Run("PRAGMA busy_timeout=60000");
        }

        public void Dispose()
        {
            if (m_Conn != null)
            {
                try { if (m_InTransaction) Run("ROLLBACK"); } catch { }
                m_Conn.Dispose();
                m_Conn = null;
            }
        }

        public bool InTransaction { get { return m_InTransaction; } }

        void Run(string sql)
        {
            using (SqliteCommand cmd = new SqliteCommand(sql, m_Conn)) cmd.ExecuteNonQuery();
        }

        /// <summary>Creates the database; runs the init scripts when it is new or empty.</summary>
        public static void Initialize(string dbPath, List<string> initFiles)
        {
            bool fresh = !File.Exists(dbPath) || new FileInfo(dbPath).Length == 0;
            using (SqlEngine engine = new SqlEngine(dbPath))
            {
                engine.Run("PRAGMA journal_mode=WAL");
                engine.Run("CREATE TABLE IF NOT EXISTS __procedures(name TEXT PRIMARY KEY COLLATE NOCASE, params TEXT, body TEXT)");
                if (!fresh)
                {
                    using (SqliteCommand cmd = new SqliteCommand(
                        "SELECT COUNT(*) FROM sqlite_master WHERE name NOT LIKE 'sqlite%' AND name <> '__procedures'", engine.m_Conn))
                        fresh = Convert.ToInt64(cmd.ExecuteScalar()) == 0;
                }
                if (!fresh || initFiles.Count == 0) return;
                engine.BeginTransaction();
                foreach (string file in initFiles)
                {
                    foreach (List<Tok> stmt in TSql.Split(File.ReadAllText(file)))
                    {
                        try
                        {
                            engine.ExecuteStatement(stmt, new Dictionary<string, object>(), false, delegate { });
                        }
                        catch (SqlError e)
                        {
                            throw new SqlError(e.Number, file + ": " + e.Message + "\n  in: " + TSql.Join(stmt) + "\n  as: " + TSql.Rewrite(stmt));
                        }
                    }
                }
                engine.Commit();
            }
        }

        // ---------------------------------------------------------------- transactions

        public void BeginTransaction()
        {
            if (!m_InTransaction) { Run("BEGIN"); m_InTransaction = true; }
        }

        public void Commit()
        {
            if (m_InTransaction) { m_InTransaction = false; Run("COMMIT"); }
        }

        public void Rollback()
        {
            if (m_InTransaction) { m_InTransaction = false; Run("ROLLBACK"); }
        }

        // ---------------------------------------------------------------- batches

        public void ExecuteBatch(string sql, Dictionary<string, object> prms, bool inProc, Action<StatementResult> emit)
        {
            foreach (List<Tok> stmt in TSql.Split(sql))
                ExecuteStatement(stmt, prms, inProc, emit);
        }

        void ExecuteStatement(List<Tok> toks, Dictionary<string, object> prms, bool inProc, Action<StatementResult> emit)
        {
            int f = TSql.FirstSig(toks);
            Tok w = toks[f];
            int n = TSql.NextSig(toks, f);
            Tok next = n >= 0 ? toks[n] : null;
            if (w.Is("SET") && next != null && next.IsName)
            {
                int v = TSql.NextSig(toks, n);
                bool on = v >= 0 && toks[v].Is("ON");
                if (next.Is("FMTONLY")) FmtOnly = on;
                else if (next.Is("NO_BROWSETABLE")) NoBrowseTable = on;
                return;
            }
            if (w.Is("USE") || w.Is("PRINT") || w.Is("GRANT") || w.Is("RETURN") || w.Is("END") || (w.Is("BEGIN") && next == null))
                return;
            if (w.Is("BEGIN") && next != null && (next.Is("TRAN") || next.Is("TRANSACTION")))
            { BeginTransaction(); return; }
            if (w.Is("COMMIT")) { Commit(); return; }
            if (w.Is("ROLLBACK")) { Rollback(); return; }
            if ((w.Is("CREATE") || w.Is("ALTER")) && next != null && (next.Is("PROC") || next.Is("PROCEDURE")))
            { StoreProcedure(toks, n); return; }
            if (w.Is("DROP") && next != null && (next.Is("PROC") || next.Is("PROCEDURE")))
            {
                int at = TSql.NextSig(toks, n);
                if (at < 0) throw new SqlError(102, "Incorrect syntax near 'PROCEDURE'.");
                using (SqliteCommand cmd = new SqliteCommand("DELETE FROM __procedures WHERE name=@n", m_Conn))
                {
                    cmd.Parameters.Add(new SqliteParameter("@n", TSql.StripName(TSql.Join(toks.GetRange(at, toks.Count - at)))));
                    cmd.ExecuteNonQuery();
                }
                return;
            }
            if (w.Is("EXEC") || w.Is("EXECUTE")) { ExecuteCall(toks, prms, inProc, emit); return; }

            bool isSelect = w.Is("SELECT");
            if (FmtOnly && !isSelect) return;
            string sql = TSql.Rewrite(toks);
            if (w.Is("CREATE") || w.Is("ALTER") || w.Is("DROP")) lock (s_BitLock) s_BitColumns = null;
            byte curCmd = w.Is("INSERT") ? CmdInsert : w.Is("UPDATE") ? CmdUpdate : w.Is("DELETE") ? CmdDelete : isSelect ? CmdSelect : (byte)0;
            try
            {
                using (SqliteCommand cmd = new SqliteCommand(sql, m_Conn))
                {
                    BindParameters(cmd, sql, prms);
                    using (SqliteDataReader reader = cmd.ExecuteReader())
                    {
                        if (reader.FieldCount == 0)
                        {
                            StatementResult r = new StatementResult();
                            r.InProc = inProc;
                            r.CurCmd = curCmd;
                            if (curCmd == CmdInsert || curCmd == CmdUpdate || curCmd == CmdDelete)
                            {
                                r.Kind = ResultKind.Count;
                                r.Count = Math.Max(0, reader.RecordsAffected);
                            }
                            else r.Kind = ResultKind.Done;
                            reader.Close();
                            emit(r);
                        }
                        else
                            emit(ReadResult(reader, sql, inProc));
                    }
                }
            }
            catch (SqliteException e)
            {
                throw Translate(e.Message);
            }
        }

        /// <summary>SQLite's message as SQL Server words it for the common errors.</summary>
        static SqlError Translate(string message)
        {
            string[] lines = message.Replace("\r", "").Split('\n');
            string m = message;
            for (int i = lines.Length - 1; i >= 0; i--) if (lines[i].Trim().Length > 0) { m = lines[i].Trim(); break; }
            Match x;
            if ((x = Regex.Match(m, "^no such table: (.+)$")).Success)
                return new SqlError(208, "Invalid object name '" + x.Groups[1].Value + "'.");
            if ((x = Regex.Match(m, "^no such column: (.+)$")).Success)
                return new SqlError(207, "Invalid column name '" + x.Groups[1].Value + "'.");
            if ((x = Regex.Match(m, "^UNIQUE constraint failed: (.+)$")).Success)
                return new SqlError(2627, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key (" + x.Groups[1].Value + ").");
            if ((x = Regex.Match(m, @"^NOT NULL constraint failed: (\w+)\.(.+)$")).Success)
                return new SqlError(515, "Cannot insert the value NULL into column '" + x.Groups[2].Value + "', table '" + x.Groups[1].Value + "'; column does not allow nulls.");
            return new SqlError(50000, m);
        }

        void BindParameters(SqliteCommand cmd, string sql, Dictionary<string, object> prms)
        {
            List<Tok> toks = TSql.Tokenize(sql);
            Dictionary<string, string> columns = null;
            HashSet<string> done = new HashSet<string>(StringComparer.Ordinal);
            foreach (Tok t in toks)
            {
                if (t.Kind != TokKind.Var || t.Text.StartsWith("@@") || !done.Add(t.Text)) continue;
                object value;
                if (!prms.TryGetValue(t.Text, out value))
                    throw new SqlError(137, "Must declare the scalar variable \"" + t.Text + "\".");
                if (value is string)
                {
                    if (columns == null) columns = TSql.ParameterColumns(toks);
                    string col;
                    if (columns.TryGetValue(t.Text, out col) && IsBitColumn(col)) value = ToBit((string)value);
                }
                cmd.Parameters.Add(new SqliteParameter(t.Text, ToSqlite(value)));
            }
        }

        static object ToBit(string s)
        {
            string t = s.Trim();
            if (t.Equals("true", StringComparison.OrdinalIgnoreCase)) return 1L;
            if (t.Equals("false", StringComparison.OrdinalIgnoreCase)) return 0L;
            double d;
            if (double.TryParse(t, NumberStyles.Float, CultureInfo.InvariantCulture, out d)) return d != 0 ? 1L : 0L;
            return s;
        }

        public static object ToSqlite(object v)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is byte || v is short || v is int || v is long || v is sbyte || v is ushort || v is uint) return Convert.ToInt64(v);
            if (v is float || v is double) return Convert.ToDouble(v);
            if (v is decimal)
            {
                decimal d = (decimal)v;
                if (d == decimal.Truncate(d) && d >= long.MinValue && d <= long.MaxValue) return (long)d;
                return (double)d;
            }
            if (v is DateTime) return ((DateTime)v).ToString(SqlFunctions.DateFormat, CultureInfo.InvariantCulture);
            if (v is Guid) return v.ToString();
            return v;
        }

        bool IsBitColumn(string column)
        {
            HashSet<string> set;
            lock (s_BitLock) set = s_BitColumns;
            if (set == null)
            {
                set = new HashSet<string>(StringComparer.OrdinalIgnoreCase);
                List<string> tables = new List<string>();
                using (SqliteCommand cmd = new SqliteCommand("SELECT name FROM sqlite_master WHERE type='table'", m_Conn))
                using (SqliteDataReader r = cmd.ExecuteReader())
                    while (r.Read()) tables.Add(r.GetString(0));
                foreach (string t in tables)
                    foreach (string[] c in TableInfo(t))
                        if (c[1].StartsWith("bit", StringComparison.OrdinalIgnoreCase)) set.Add(c[0]);
                lock (s_BitLock) s_BitColumns = set;
            }
            return set.Contains(column);
        }

        /// <summary>name, declared type, pk index of each column.</summary>
        List<string[]> TableInfo(string table)
        {
            List<string[]> cols = new List<string[]>();
            using (SqliteCommand cmd = new SqliteCommand("PRAGMA table_info(\"" + table.Replace("\"", "\"\"") + "\")", m_Conn))
            using (SqliteDataReader r = cmd.ExecuteReader())
                while (r.Read())
                    cols.Add(new string[] { Convert.ToString(r["name"]), Convert.ToString(r["type"]), Convert.ToString(r["pk"]) });
            return cols;
        }

        // ---------------------------------------------------------------- results

        static readonly Regex s_SingleTable = new Regex(
            @"^SELECT\s.+?\sFROM\s+(\[[^\]]+\]|""[^""]+""|[^\s,()\[""]+)(?:\s+(?:AS\s+)?(?!WHERE\b|ORDER\b)[^\s,()]+)?\s*(?:(?:WHERE|ORDER)\b.*)?$",
            RegexOptions.IgnoreCase | RegexOptions.Singleline);

        StatementResult ReadResult(SqliteDataReader reader, string sql, bool inProc)
        {
            StatementResult r = new StatementResult();
            r.Kind = ResultKind.Rows;
            r.InProc = inProc;
            r.CurCmd = CmdSelect;
            r.MetadataOnly = FmtOnly;
            int n = reader.FieldCount;
            r.Columns = new List<Column>();
            string[] decl = new string[n];
            for (int i = 0; i < n; i++)
            {
                Column c = new Column();
                c.Name = reader.GetName(i);
                decl[i] = reader.GetDataTypeName(i);
                r.Columns.Add(c);
            }
            r.Rows = new List<object[]>();
            if (!FmtOnly)
            {
                while (reader.Read())
                {
                    object[] row = new object[n];
                    for (int i = 0; i < n; i++)
                    {
                        try { row[i] = reader.GetValue(i); }
                        catch (Exception) { row[i] = DBNull.Value; }
                    }
                    r.Rows.Add(row);
                }
            }
            for (int i = 0; i < n; i++) SetType(r.Columns[i], decl[i], r.Rows, i);
            if (NoBrowseTable) SetBrowseInfo(r, sql);
            return r;
        }

        static void SetType(Column c, string decl, List<object[]> rows, int i)
        {
            string d = (decl ?? "").Replace("[", "").Replace("]", "").Trim().ToLowerInvariant();
            string args = "";
            int p = d.IndexOf('(');
            if (p >= 0)
            {
                args = d.Substring(p + 1).TrimEnd(')', ' ');
                d = d.Substring(0, p).Trim();
            }
            if (d.Length > 0)
            {
                switch (d)
                {
                    case "tinyint": c.Type = ColType.TinyInt; break;
                    case "smallint": c.Type = ColType.SmallInt; break;
                    case "int": case "integer": case "mediumint": c.Type = ColType.Int; break;
                    case "bigint": c.Type = ColType.BigInt; break;
                    case "bit": case "boolean": c.Type = ColType.Bit; break;
                    case "decimal": case "numeric": case "money": case "smallmoney":
                        c.Type = ColType.Decimal;
                        string[] ps = args.Split(',');
                        byte prec, scale;
                        if (d == "money" || d == "smallmoney") { c.Precision = 19; c.Scale = 4; }
                        else if (ps.Length >= 1 && byte.TryParse(ps[0].Trim(), out prec))
                        {
                            c.Precision = prec;
                            c.Scale = ps.Length >= 2 && byte.TryParse(ps[1].Trim(), out scale) ? scale : (byte)0;
                        }
                        else c.ScaleFromValues = true;
                        break;
                    case "float": case "real": case "double": case "double precision": c.Type = ColType.Float; break;
                    case "datetime": case "smalldatetime": case "date": case "datetime2": case "timestamp": c.Type = ColType.DateTime; break;
                    case "image": case "varbinary": case "binary": case "blob": c.Type = ColType.VarBinaryMax; break;
                    case "text": case "ntext": c.Type = ColType.NVarCharMax; break;
                    default: c.Type = ColType.NVarChar; break;
                }
            }
            else
            {
                bool any = false, str = false, bin = false, dbl = false, big = false;
                foreach (object[] row in rows)
                {
                    object v = row[i];
                    if (v == null || v is DBNull) continue;
                    any = true;
                    if (v is string) str = true;
                    else if (v is byte[]) bin = true;
                    else if (v is double || v is float || v is decimal) dbl = true;
                    else if (v is long && ((long)v > int.MaxValue || (long)v < int.MinValue)) big = true;
                }
                if (!any || str) c.Type = ColType.NVarChar;
                else if (bin) c.Type = ColType.VarBinaryMax;
                else if (dbl) c.Type = ColType.Float;
                else c.Type = big ? ColType.BigInt : ColType.Int;
            }
            if (c.Type == ColType.NVarChar)
            {
                foreach (object[] row in rows)
                {
                    string s = row[i] as string;
                    if (s != null && s.Length > 4000) { c.Type = ColType.NVarCharMax; break; }
                }
            }
            if (c.Type == ColType.Decimal && c.ScaleFromValues)
            {
                int scale = 0;
                foreach (object[] row in rows)
                {
                    if (row[i] == null || row[i] is DBNull) continue;
                    decimal v;
                    try { v = Convert.ToDecimal(row[i], CultureInfo.InvariantCulture); } catch { continue; }
                    scale = Math.Max(scale, (decimal.GetBits(v)[3] >> 16) & 0xFF);
                }
                c.Scale = (byte)Math.Min(scale, 10);
            }
        }

        /// <summary>Base table and key columns for SqlCommandBuilder: only for a SELECT from one table.</summary>
        void SetBrowseInfo(StatementResult r, string sql)
        {
            Match m = s_SingleTable.Match(sql.Trim());
            if (!m.Success) return;
            string table = m.Groups[1].Value;
            if (table.StartsWith("[") || table.StartsWith("\"")) table = table.Substring(1, table.Length - 2);
            List<string[]> info = TableInfo(table);
            if (info.Count == 0) return;
            r.BaseTable = table;
            foreach (Column c in r.Columns)
            {
                foreach (string[] ti in info)
                {
                    if (!string.Equals(ti[0], c.Name, StringComparison.OrdinalIgnoreCase)) continue;
                    c.TableNum = 1;
                    c.IsKey = ti[2] != "0";
                }
            }
        }

        // ---------------------------------------------------------------- stored procedures

        void StoreProcedure(List<Tok> toks, int procWord)
        {
            toks = new List<Tok>(toks);
            TSql.StripMultiPartNames(toks);
            int nameAt = TSql.NextSig(toks, procWord);
            string name = toks[nameAt].Name;
            int depth = 0, asAt = -1;
            for (int j = nameAt + 1; j < toks.Count; j++)
            {
                if (toks[j].IsPunct("(")) depth++;
                else if (toks[j].IsPunct(")")) depth--;
                else if (depth == 0 && toks[j].Is("AS")) { asAt = j; break; }
            }
            if (asAt < 0) throw new SqlError(102, "Incorrect syntax near '" + name + "'.");
            int from = nameAt + 1, to = asAt;
            int fs = TSql.NextSig(toks, nameAt);
            if (fs >= 0 && fs < asAt && toks[fs].IsPunct("(")) { from = fs + 1; to = TSql.Matching(toks, fs); }
            StringBuilder pars = new StringBuilder();
            foreach (int[] item in TSql.SplitCommas(toks, from, to))
            {
                List<Tok> part = toks.GetRange(item[0], item[1] - item[0]);
                int v = TSql.FirstSig(part);
                if (v < 0 || part[v].Kind != TokKind.Var) continue;
                int eq = part.FindIndex(t => t.IsPunct("="));
                string type = TSql.Join(part.GetRange(v + 1, (eq < 0 ? part.Count : eq) - v - 1));
                type = Regex.Replace(type, @"\b(OUTPUT|OUT|READONLY)\b", "", RegexOptions.IgnoreCase).Trim();
                string def = eq < 0 ? "" : "=" + Regex.Replace(TSql.Join(part.GetRange(eq + 1, part.Count - eq - 1)), @"\b(OUTPUT|OUT)\b", "", RegexOptions.IgnoreCase).Trim();
                pars.Append(part[v].Text).Append('\t').Append(type).Append('\t').Append(def).Append('\n');
            }
            // body without the BEGIN ... END around it
            List<Tok> body = toks.GetRange(asAt + 1, toks.Count - asAt - 1);
            int b0 = TSql.FirstSig(body);
            if (b0 >= 0 && body[b0].Is("BEGIN") && !(TSql.NextSig(body, b0) >= 0 && (body[TSql.NextSig(body, b0)].Is("TRAN") || body[TSql.NextSig(body, b0)].Is("TRANSACTION"))))
            {
                body.RemoveRange(0, b0 + 1);
                for (int j = body.Count - 1; j >= 0; j--)
                {
                    if (body[j].Kind == TokKind.Space || body[j].IsPunct(";")) continue;
                    if (body[j].Is("END")) body.RemoveRange(j, body.Count - j);
                    break;
                }
            }
            using (SqliteCommand cmd = new SqliteCommand("INSERT OR REPLACE INTO __procedures(name, params, body) VALUES (@n, @p, @b)", m_Conn))
            {
                cmd.Parameters.Add(new SqliteParameter("@n", name));
                cmd.Parameters.Add(new SqliteParameter("@p", pars.ToString()));
                cmd.Parameters.Add(new SqliteParameter("@b", TSql.Join(body)));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>EXEC[UTE] [@ret =] name arg, ... with @variables, literals or @name = value.</summary>
        void ExecuteCall(List<Tok> toks, Dictionary<string, object> prms, bool inProc, Action<StatementResult> emit)
        {
            toks = new List<Tok>(toks);
            TSql.StripMultiPartNames(toks);
            int nameAt = TSql.NextSig(toks, TSql.FirstSig(toks));
            if (nameAt >= 0 && toks[nameAt].Kind == TokKind.Var)
            {
                int eq = TSql.NextSig(toks, nameAt);
                if (eq >= 0 && toks[eq].IsPunct("=")) nameAt = TSql.NextSig(toks, eq);
            }
            if (nameAt < 0 || !toks[nameAt].IsName) throw new SqlError(102, "Incorrect syntax near 'EXEC'.");
            string name = toks[nameAt].Name;
            List<object> positional = new List<object>();
            Dictionary<string, object> named = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            if (nameAt + 1 < toks.Count)
            {
                foreach (int[] item in TSql.SplitCommas(toks, nameAt + 1, toks.Count))
                {
                    List<Tok> part = toks.GetRange(item[0], item[1] - item[0]);
                    part.RemoveAll(t => t.Kind == TokKind.Space || t.Is("OUTPUT") || t.Is("OUT"));
                    if (part.Count == 0) continue;
                    string pname = null;
                    if (part.Count >= 3 && part[0].Kind == TokKind.Var && part[1].IsPunct("="))
                    {
                        pname = part[0].Text;
                        part.RemoveRange(0, 2);
                    }
                    object value = LiteralValue(part, prms);
                    if (pname != null) named[pname] = value;
                    else positional.Add(value);
                }
            }
            ExecuteProcedure(name, positional, named, inProc, emit);
            emit(new StatementResult { Kind = ResultKind.ProcDone, InProc = inProc });
        }

        static readonly object s_Default = new object();

        static object LiteralValue(List<Tok> part, Dictionary<string, object> prms)
        {
            bool neg = part.Count == 2 && part[0].IsPunct("-");
            Tok t = part[part.Count - 1];
            if (t.Kind == TokKind.Var)
            {
                object v;
                if (!prms.TryGetValue(t.Text, out v)) throw new SqlError(137, "Must declare the scalar variable \"" + t.Text + "\".");
                return v;
            }
            if (t.Kind == TokKind.Str) return t.Text.Substring(1, t.Text.Length - 2).Replace("''", "'");
            if (t.Kind == TokKind.Num)
            {
                long l;
                if (long.TryParse(t.Text, NumberStyles.Integer, CultureInfo.InvariantCulture, out l)) return neg ? -l : l;
                double d = double.Parse(t.Text, CultureInfo.InvariantCulture);
                return neg ? -d : d;
            }
            if (t.Is("NULL")) return DBNull.Value;
            if (t.Is("DEFAULT")) return s_Default;
            return t.Name;
        }

        /// <summary>Runs a stored procedure of the init scripts: its body with the arguments bound to its @names.</summary>
        public void ExecuteProcedure(string name, List<object> positional, Dictionary<string, object> named, bool inProc, Action<StatementResult> emit)
        {
            name = TSql.StripName(name);
            string pars = null, body = null;
            using (SqliteCommand cmd = new SqliteCommand("SELECT params, body FROM __procedures WHERE name=@n", m_Conn))
            {
                cmd.Parameters.Add(new SqliteParameter("@n", name));
                using (SqliteDataReader r = cmd.ExecuteReader())
                    if (r.Read()) { pars = r.GetString(0); body = r.GetString(1); }
            }
            if (body == null) throw new SqlError(2812, "Could not find stored procedure '" + name + "'.");
            Dictionary<string, object> values = new Dictionary<string, object>(StringComparer.OrdinalIgnoreCase);
            int index = 0;
            foreach (string line in pars.Split(new char[] { '\n' }, StringSplitOptions.RemoveEmptyEntries))
            {
                string[] f = line.Split('\t');
                string pname = f[0], type = f[1].ToLowerInvariant(), def = f.Length > 2 ? f[2] : "";
                object value = s_Default;
                object v;
                if (named.TryGetValue(pname, out v) || named.TryGetValue(pname.TrimStart('@'), out v)) value = v;
                else if (index < positional.Count) value = positional[index];
                index++;
                if (value == s_Default)
                {
                    if (def.Length == 0)
                        throw new SqlError(201, "Procedure or function '" + name + "' expects parameter '" + pname + "', which was not supplied.");
                    value = LiteralValue(TSql.Tokenize(def.Substring(1)).FindAll(t => t.Kind != TokKind.Space), values);
                }
                if (value is string && type.StartsWith("bit")) value = ToBit((string)value);
                values[pname] = value;
            }
            foreach (KeyValuePair<string, object> kv in named)
            {
                string key = kv.Key.StartsWith("@") ? kv.Key : "@" + kv.Key;
                if (!values.ContainsKey(key))
                    throw new SqlError(8145, key + " is not a parameter for procedure " + name + ".");
            }
            bool fmtOnly = FmtOnly, noBrowseTable = NoBrowseTable;
            try { ExecuteBatch(body, values, true, emit); }
            finally { FmtOnly = fmtOnly; NoBrowseTable = noBrowseTable; }
        }
    }
}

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
    internal enum ColType { SmallInt, Int, Bit, Decimal, Float, DateTime, NVarChar, NVarCharMax, VarBinaryMax }

    internal sealed class Column
    {
        public string Name;
        public ColType Type;
        public byte Precision = 38, Scale;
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
            // A nested BEGIN does nothing and the first COMMIT or ROLLBACK ends the whole
            // transaction, unlike SQL Server, where nested BEGIN TRANSACTIONs raise @@TRANCOUNT
            // and only the outermost COMMIT commits.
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
            // Any SET option is swallowed here and only FMTONLY and NO_BROWSETABLE take effect,
            // where SQL Server also applies the others, such as NOCOUNT.
            if (w.Is("SET") && next != null && next.IsName)
            {
                int v = TSql.NextSig(toks, n);
                bool on = v >= 0 && toks[v].Is("ON");
                if (next.Is("FMTONLY")) FmtOnly = on;
                else if (next.Is("NO_BROWSETABLE")) NoBrowseTable = on;
                return;
            }
            if (w.Is("CREATE") && next != null && next.Is("PROCEDURE"))
            { StoreProcedure(toks, n); return; }
            if (w.Is("EXECUTE")) { ExecuteCall(toks, prms, inProc, emit); return; }

            bool isSelect = w.Is("SELECT");
            string sql = TSql.Rewrite(toks);
            if (w.Is("CREATE")) lock (s_BitLock) s_BitColumns = null;
            byte curCmd = w.Is("INSERT") ? CmdInsert : w.Is("UPDATE") ? CmdUpdate : w.Is("DELETE") ? CmdDelete : isSelect ? CmdSelect : (byte)0;
            try
            {
                using (SqliteCommand cmd = new SqliteCommand(sql, m_Conn))
                {
                    BindParameters(cmd, sql, prms);
                    // Under FMTONLY the statement still runs, so INSERT, UPDATE and DELETE change
                    // data and a SELECT executes with only its rows left unread, whereas SQL
                    // Server returns metadata and changes nothing.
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
            // Every SQLite UNIQUE failure, from a primary key or a unique index, becomes 2627 with
            // SQLite's table.column list in the parentheses, where SQL Server gives 2601 for a
            // unique index and names the constraint, the table and the duplicate value.
            if ((x = Regex.Match(m, "^UNIQUE constraint failed: (.+)$")).Success)
                return new SqlError(2627, "Violation of PRIMARY KEY constraint. Cannot insert duplicate key (" + x.Groups[1].Value + ").");
            if ((x = Regex.Match(m, @"^NOT NULL constraint failed: (\w+)\.(.+)$")).Success)
                return new SqlError(515, "Cannot insert the value NULL into column '" + x.Groups[2].Value + "', table '" + x.Groups[1].Value + "'; column does not allow nulls.");
            // Any other SQLite error becomes number 50000 with SQLite's last message line, where
            // SQL Server gives each error its own number and wording.
            return new SqlError(50000, m);
        }

        void BindParameters(SqliteCommand cmd, string sql, Dictionary<string, object> prms)
        {
            List<Tok> toks = TSql.Tokenize(sql);
            Dictionary<string, string> columns = null;
            HashSet<string> done = new HashSet<string>(StringComparer.Ordinal);
            foreach (Tok t in toks)
            {
                if (t.Kind != TokKind.Var || !done.Add(t.Text)) continue;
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
            // Text that is neither true/false nor a number is bound as it is and stored in the bit
            // column, where SQL Server fails the conversion to bit.
            return s;
        }

        public static object ToSqlite(object v)
        {
            if (v == null || v is DBNull) return DBNull.Value;
            if (v is bool) return (bool)v ? 1L : 0L;
            if (v is byte || v is short || v is int || v is long) return Convert.ToInt64(v);
            if (v is float || v is double) return Convert.ToDouble(v);
            if (v is decimal)
            {
                decimal d = (decimal)v;
                if (d == decimal.Truncate(d) && d >= long.MinValue && d <= long.MaxValue) return (long)d;
                // A decimal with a fraction goes to SQLite as a double and can lose digits, unlike
                // SQL Server's exact decimal.
                return (double)d;
            }
            if (v is DateTime) return ((DateTime)v).ToString(SqlFunctions.DateFormat, CultureInfo.InvariantCulture);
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
            @"^SELECT\s.+?\sFROM\s+([^\s,()\[""]+)(?:\s+(?:AS\s+)?(?!WHERE\b|ORDER\b)[^\s,()]+)?\s*(?:(?:WHERE|ORDER)\b.*)?$",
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
            string d = (decl ?? "").Trim().ToLowerInvariant();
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
                    case "smallint": c.Type = ColType.SmallInt; break;
                    case "int": c.Type = ColType.Int; break;
                    case "bit": c.Type = ColType.Bit; break;
                    case "decimal":
                        c.Type = ColType.Decimal;
                        string[] ps = args.Split(',');
                        byte prec, scale;
                        if (ps.Length >= 1 && byte.TryParse(ps[0].Trim(), out prec))
                        {
                            c.Precision = prec;
                            c.Scale = ps.Length >= 2 && byte.TryParse(ps[1].Trim(), out scale) ? scale : (byte)0;
                        }
                        break;
                    case "float": c.Type = ColType.Float; break;
                    case "datetime": c.Type = ColType.DateTime; break;
                    case "image": c.Type = ColType.VarBinaryMax; break;
                    default: c.Type = ColType.NVarChar; break;
                }
            }
            else
            {
                bool any = false;
                foreach (object[] row in rows)
                {
                    object v = row[i];
                    if (v == null || v is DBNull) continue;
                    any = true;
                }
                // An undeclared column type, as for an expression, is reported as int if any row
                // is non-null and as nvarchar otherwise, whatever the values are; SQL Server
                // reports the expression's real type.
                if (!any) c.Type = ColType.NVarChar;
                else c.Type = ColType.Int;
            }
            if (c.Type == ColType.NVarChar)
            {
                foreach (object[] row in rows)
                {
                    string s = row[i] as string;
                    if (s != null && s.Length > 4000) { c.Type = ColType.NVarCharMax; break; }
                }
            }
        }

        /// <summary>Base table and key columns for SqlCommandBuilder: only for a SELECT from one table.</summary>
        void SetBrowseInfo(StatementResult r, string sql)
        {
            Match m = s_SingleTable.Match(sql.Trim());
            if (!m.Success) return;
            string table = m.Groups[1].Value;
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
            StringBuilder pars = new StringBuilder();
            foreach (int[] item in TSql.SplitCommas(toks, from, to))
            {
                List<Tok> part = toks.GetRange(item[0], item[1] - item[0]);
                int v = TSql.FirstSig(part);
                if (v < 0 || part[v].Kind != TokKind.Var) continue;
                pars.Append(part[v].Text).Append('\n');
            }
            List<Tok> body = toks.GetRange(asAt + 1, toks.Count - asAt - 1);
            // An existing procedure of that name is replaced, where SQL Server fails because the
            // object already exists, and only parameter names are stored, so types and defaults
            // are dropped.
            using (SqliteCommand cmd = new SqliteCommand("INSERT OR REPLACE INTO __procedures(name, params, body) VALUES (@n, @p, @b)", m_Conn))
            {
                cmd.Parameters.Add(new SqliteParameter("@n", name));
                cmd.Parameters.Add(new SqliteParameter("@p", pars.ToString()));
                cmd.Parameters.Add(new SqliteParameter("@b", TSql.Join(body)));
                cmd.ExecuteNonQuery();
            }
        }

        /// <summary>EXECUTE name @arg, ... with @variables.</summary>
        void ExecuteCall(List<Tok> toks, Dictionary<string, object> prms, bool inProc, Action<StatementResult> emit)
        {
            toks = new List<Tok>(toks);
            TSql.StripMultiPartNames(toks);
            int nameAt = TSql.NextSig(toks, TSql.FirstSig(toks));
            if (nameAt < 0 || !toks[nameAt].IsName) throw new SqlError(102, "Incorrect syntax near 'EXEC'.");
            string name = toks[nameAt].Name;
            List<object> positional = new List<object>();
            if (nameAt + 1 < toks.Count)
            {
                foreach (int[] item in TSql.SplitCommas(toks, nameAt + 1, toks.Count))
                {
                    List<Tok> part = toks.GetRange(item[0], item[1] - item[0]);
                    part.RemoveAll(t => t.Kind == TokKind.Space);
                    object value = LiteralValue(part, prms);
                    positional.Add(value);
                }
            }
            ExecuteProcedure(name, positional, inProc, emit);
            emit(new StatementResult { Kind = ResultKind.ProcDone, InProc = inProc });
        }

        static object LiteralValue(List<Tok> part, Dictionary<string, object> prms)
        {
            Tok t = part[part.Count - 1];
            object v;
            // The argument's last token must be an @variable of the request: a literal fails with
            // 137, and @p = @x binds by position rather than by name, while SQL Server accepts
            // literals and binds by name.
            if (!prms.TryGetValue(t.Text, out v)) throw new SqlError(137, "Must declare the scalar variable \"" + t.Text + "\".");
            return v;
        }

        /// <summary>Runs a stored procedure of the init scripts: its body with the arguments bound to its @names.</summary>
        public void ExecuteProcedure(string name, List<object> positional, bool inProc, Action<StatementResult> emit)
        {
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
                string pname = line.Split('\t')[0];
                // A missing argument fails even where SQL Server would use the parameter's
                // default, and extra arguments are ignored, where SQL Server reports too many
                // arguments.
                if (index >= positional.Count)
                    throw new SqlError(201, "Procedure or function '" + name + "' expects parameter '" + pname + "', which was not supplied.");
                values[pname] = positional[index++];
            }
            bool fmtOnly = FmtOnly, noBrowseTable = NoBrowseTable;
            try { ExecuteBatch(body, values, true, emit); }
            finally { FmtOnly = fmtOnly; NoBrowseTable = noBrowseTable; }
        }
    }
}

// Stand-in for SQL Server (part of the small SQL Server replacement, not SQL Server): splits T-SQL
// scripts and batches into statements and rewrites the T-SQL forms the code sends into SQLite's SQL.
using System;
using System.Collections.Generic;
using System.Text;
using System.Text.RegularExpressions;

namespace MSRP.Stubs.SqlServer
{
    internal enum TokKind { Space, Word, QuotedId, Str, Num, Var, Punct }

    internal sealed class Tok
    {
        public TokKind Kind;
        public string Text;

        public Tok(TokKind kind, string text) { Kind = kind; Text = text; }

        public bool Is(string word)
        {
            return Kind == TokKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase);
        }

        public bool IsPunct(string p) { return Kind == TokKind.Punct && Text == p; }

        public bool IsName { get { return Kind == TokKind.Word || Kind == TokKind.QuotedId; } }

        /// <summary>Identifier text without [] or "" quotes.</summary>
        public string Name
        {
            get
            {
                if (Kind == TokKind.QuotedId) return Text.Substring(1, Text.Length - 2).Replace("]]", "]").Replace("\"\"", "\"");
                return Text;
            }
        }

        public override string ToString() { return Text; }
    }

    internal static class TSql
    {
        // Words that start a new statement when a batch or script leaves out the ';'.
        static readonly HashSet<string> s_StatementWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "INSERT", "UPDATE", "DELETE", "CREATE", "DROP", "ALTER", "EXEC", "EXECUTE", "USE", "PRINT",
          "BEGIN", "COMMIT", "ROLLBACK", "TRUNCATE", "GRANT" };
        // SET options a client or script sends; they are taken as statements of their own.
        static readonly HashSet<string> s_SetOptions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "FMTONLY", "NO_BROWSETABLE", "NOCOUNT", "ANSI_NULLS", "ANSI_PADDING", "ANSI_WARNINGS", "ANSI_NULL_DFLT_ON",
          "ARITHABORT", "QUOTED_IDENTIFIER", "CONCAT_NULL_YIELDS_NULL", "TEXTSIZE", "XACT_ABORT", "IMPLICIT_TRANSACTIONS",
          "TRANSACTION", "DATEFORMAT", "DATEFIRST", "LANGUAGE", "LOCK_TIMEOUT", "DEADLOCK_PRIORITY", "ROWCOUNT",
          "NUMERIC_ROUNDABORT", "CURSOR_CLOSE_ON_COMMIT" };
        // Words after which a statement word does not start a new statement (ON DELETE CASCADE, ...).
        static readonly HashSet<string> s_NoSplitAfter = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "ON", "OF", "FOR", "AFTER", "INSTEAD", "NOT" };
        static readonly HashSet<string> s_Keywords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "SELECT", "FROM", "WHERE", "GROUP", "ORDER", "HAVING", "UNION", "EXCEPT", "INTERSECT", "INTO", "AS", "ON",
          "AND", "OR", "NOT", "CASE", "WHEN", "THEN", "ELSE", "END", "NULL", "DISTINCT", "ALL", "TOP", "SET",
          "VALUES", "JOIN", "INNER", "LEFT", "RIGHT", "OUTER", "CROSS", "IN", "IS", "LIKE", "EXISTS", "BETWEEN" };
        static readonly Regex s_GoLine = new Regex(@"^[ \t]*GO[ \t]*(\d+)?[ \t]*;?[ \t]*\r?$",
            RegexOptions.Multiline | RegexOptions.IgnoreCase);

        /// <summary>Owner names that are dropped from two-part names (dbo.Table); three-part names add theirs.</summary>
        static readonly HashSet<string> s_Owners = new HashSet<string>(StringComparer.OrdinalIgnoreCase) { "dbo", "sde" };
        static readonly object s_OwnersLock = new object();

        public static List<Tok> Tokenize(string s)
        {
            List<Tok> toks = new List<Tok>();
            int i = 0, n = s.Length;
            while (i < n)
            {
                char c = s[i];
                int start = i;
                if (char.IsWhiteSpace(c))
                {
                    while (i < n && char.IsWhiteSpace(s[i])) i++;
                    toks.Add(new Tok(TokKind.Space, s.Substring(start, i - start)));
                }
                else if (c == '-' && i + 1 < n && s[i + 1] == '-')
                {
                    while (i < n && s[i] != '\n') i++;
                    toks.Add(new Tok(TokKind.Space, " "));
                }
                else if (c == '/' && i + 1 < n && s[i + 1] == '*')
                {
                    int e = s.IndexOf("*/", i + 2, StringComparison.Ordinal);
                    i = e < 0 ? n : e + 2;
                    toks.Add(new Tok(TokKind.Space, " "));
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && s[i + 1] == '\''))
                {
                    if (c != '\'') { i++; start = i; }
                    i++;
                    while (i < n)
                    {
                        if (s[i] == '\'')
                        {
                            if (i + 1 < n && s[i + 1] == '\'') { i += 2; continue; }
                            i++;
                            break;
                        }
                        i++;
                    }
                    toks.Add(new Tok(TokKind.Str, s.Substring(start, i - start)));
                }
                else if (c == '[' || c == '"')
                {
                    char close = c == '[' ? ']' : '"';
                    i++;
                    while (i < n)
                    {
                        if (s[i] == close)
                        {
                            if (i + 1 < n && s[i + 1] == close) { i += 2; continue; }
                            i++;
                            break;
                        }
                        i++;
                    }
                    toks.Add(new Tok(TokKind.QuotedId, s.Substring(start, i - start)));
                }
                else if (c == '@')
                {
                    i++;
                    while (i < n && (IsWordChar(s[i]) || s[i] == '@')) i++;
                    toks.Add(new Tok(TokKind.Var, s.Substring(start, i - start)));
                }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(s[i + 1]) && !PrevIsName(toks)))
                {
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '.')) i++;
                    if (i < n && (s[i] == '+' || s[i] == '-') && (s[i - 1] == 'e' || s[i - 1] == 'E'))
                    {
                        i++;
                        while (i < n && char.IsDigit(s[i])) i++;
                    }
                    toks.Add(new Tok(TokKind.Num, s.Substring(start, i - start)));
                }
                else if (IsWordChar(c))
                {
                    while (i < n && IsWordChar(s[i])) i++;
                    toks.Add(new Tok(TokKind.Word, s.Substring(start, i - start)));
                }
                else
                {
                    string two = i + 1 < n ? s.Substring(i, 2) : "";
                    if (two == "<=" || two == ">=" || two == "<>" || two == "!=" || two == "!<" || two == "!>" || two == "||")
                        i += 2;
                    else
                        i++;
                    toks.Add(new Tok(TokKind.Punct, s.Substring(start, i - start)));
                }
            }
            return toks;
        }

        static bool PrevIsName(List<Tok> toks)
        {
            return toks.Count > 0 && (toks[toks.Count - 1].IsName || toks[toks.Count - 1].IsPunct(")"));
        }

        static bool IsWordChar(char c)
        {
            return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$' || c > 127 && !char.IsWhiteSpace(c) && !char.IsPunctuation(c);
        }

        public static string Join(List<Tok> toks)
        {
            StringBuilder sb = new StringBuilder();
            foreach (Tok t in toks) sb.Append(t.Text);
            return sb.ToString().Trim();
        }

        /// <summary>Splits a script or batch into statements: GO lines, ';', SET options and statement words at
        /// the outer level start new ones. CREATE PROCEDURE takes the rest of its GO chunk.</summary>
        public static List<List<Tok>> Split(string script)
        {
            List<List<Tok>> result = new List<List<Tok>>();
            foreach (string chunk in s_GoLine.Split(script))
            {
                if (chunk.Length == 0 || Regex.IsMatch(chunk, @"^\d*$")) continue;
                List<Tok> toks = Tokenize(chunk);
                List<Tok> cur = new List<Tok>();
                int depth = 0;
                bool setStatement = false, procedure = false;
                Tok prevSig = null;
                for (int i = 0; i < toks.Count; i++)
                {
                    Tok t = toks[i];
                    if (procedure) { cur.Add(t); continue; }
                    if (t.IsPunct("(")) depth++;
                    else if (t.IsPunct(")")) depth--;
                    if (depth == 0 && t.IsPunct(";"))
                    {
                        Flush(result, ref cur);
                        setStatement = false; prevSig = null;
                        continue;
                    }
                    if (depth == 0 && t.Kind == TokKind.Word && HasSignificant(cur))
                    {
                        bool startsNew = false;
                        if (t.Is("SET") && NextWord(toks, i) != null && s_SetOptions.Contains(NextWord(toks, i)))
                            startsNew = true;
                        else if (s_StatementWords.Contains(t.Text) && !setStatement
                                 && !(prevSig != null && (prevSig.Kind == TokKind.Word && s_NoSplitAfter.Contains(prevSig.Text)
                                                          || prevSig.IsPunct(",") || prevSig.IsPunct("("))))
                            startsNew = true;
                        else if (setStatement && prevSig != null && (prevSig.Is("ON") || prevSig.Is("OFF") || prevSig.Kind == TokKind.Num))
                            startsNew = true;
                        if (startsNew) { Flush(result, ref cur); setStatement = false; prevSig = null; }
                    }
                    if (!HasSignificant(cur) && t.Kind == TokKind.Word)
                    {
                        if (t.Is("SET") && NextWord(toks, i) != null && s_SetOptions.Contains(NextWord(toks, i)))
                            setStatement = true;
                        else if ((t.Is("CREATE") || t.Is("ALTER")) && NextWord(toks, i) != null
                                 && (NextWord(toks, i).Equals("PROCEDURE", StringComparison.OrdinalIgnoreCase)
                                     || NextWord(toks, i).Equals("PROC", StringComparison.OrdinalIgnoreCase)))
                            procedure = true;
                    }
                    cur.Add(t);
                    if (t.Kind != TokKind.Space) prevSig = t;
                }
                Flush(result, ref cur);
            }
            return result;
        }

        static void Flush(List<List<Tok>> result, ref List<Tok> cur)
        {
            if (HasSignificant(cur)) result.Add(cur);
            cur = new List<Tok>();
        }

        static bool HasSignificant(List<Tok> toks)
        {
            foreach (Tok t in toks) if (t.Kind != TokKind.Space) return true;
            return false;
        }

        static string NextWord(List<Tok> toks, int i)
        {
            int j = NextSig(toks, i);
            return j >= 0 && toks[j].IsName ? toks[j].Name : null;
        }

        public static int NextSig(List<Tok> toks, int i)
        {
            for (int j = i + 1; j < toks.Count; j++) if (toks[j].Kind != TokKind.Space) return j;
            return -1;
        }

        public static int FirstSig(List<Tok> toks) { return NextSig(toks, -1); }

        static int PrevSig(List<Tok> toks, int i)
        {
            for (int j = i - 1; j >= 0; j--) if (toks[j].Kind != TokKind.Space) return j;
            return -1;
        }

        /// <summary>Index of the ')' closing the '(' at i.</summary>
        public static int Matching(List<Tok> toks, int i)
        {
            int depth = 0;
            for (int j = i; j < toks.Count; j++)
            {
                if (toks[j].IsPunct("(")) depth++;
                else if (toks[j].IsPunct(")") && --depth == 0) return j;
            }
            return toks.Count;
        }

        /// <summary>Splits toks[from..to) at ',' on the outer level; gives [start,end) pairs.</summary>
        public static List<int[]> SplitCommas(List<Tok> toks, int from, int to)
        {
            List<int[]> items = new List<int[]>();
            int depth = 0, start = from;
            for (int j = from; j < to; j++)
            {
                if (toks[j].IsPunct("(")) depth++;
                else if (toks[j].IsPunct(")")) depth--;
                else if (depth == 0 && toks[j].IsPunct(","))
                {
                    items.Add(new int[] { start, j });
                    start = j + 1;
                }
            }
            items.Add(new int[] { start, to });
            return items;
        }

        public static string StripName(string name)
        {
            List<Tok> toks = Tokenize(name);
            StripMultiPartNames(toks);
            for (int i = toks.Count - 1; i >= 0; i--) if (toks[i].IsName) return toks[i].Name;
            return name;
        }

        // ---------------------------------------------------------------- rewriting

        /// <summary>Rewrites one T-SQL statement for SQLite (only the forms the code and scripts use).</summary>
        public static string Rewrite(List<Tok> toks)
        {
            toks = new List<Tok>(toks);
            StripMultiPartNames(toks);
            int first = FirstSig(toks);
            if (first >= 0 && toks[first].Is("DELETE"))
            {
                int j = NextSig(toks, first);
                if (j >= 0 && !toks[j].Is("FROM"))
                    toks.Insert(j, new Tok(TokKind.Space, "FROM "));
            }
            if (first >= 0 && toks[first].Is("UPDATE")) RewriteUpdateFrom(toks, first);
            if (first >= 0 && toks[first].Is("INSERT")) UnwrapInsertSelect(toks, first);
            if (first >= 0 && toks[first].Is("CREATE")) RewriteCreate(toks, first);
            RewriteSelects(toks);
            for (int i = 0; i < toks.Count; i++)
            {
                Tok t = toks[i];
                int nx = NextSig(toks, i);
                bool call = nx >= 0 && toks[nx].IsPunct("(");
                if (t.Is("ISNULL") && call) toks[i] = new Tok(TokKind.Word, "IFNULL");
                else if (t.Is("SCOPE_IDENTITY") && call) toks[i] = new Tok(TokKind.Word, "last_insert_rowid");
                else if (t.Kind == TokKind.Var && string.Equals(t.Text, "@@IDENTITY", StringComparison.OrdinalIgnoreCase))
                    toks[i] = new Tok(TokKind.Word, "last_insert_rowid()");
            }
            return Join(toks);
        }

        /// <summary>db.owner.table and db..table become table; owner.table too for known owners.</summary>
        public static void StripMultiPartNames(List<Tok> toks)
        {
            for (int i = 0; i < toks.Count; i++)
            {
                if (!toks[i].IsName || (i > 0 && toks[i - 1].IsPunct("."))) continue;
                if (i + 4 < toks.Count && toks[i + 1].IsPunct(".") && toks[i + 2].IsName && toks[i + 3].IsPunct(".") && toks[i + 4].IsName)
                {
                    lock (s_OwnersLock) s_Owners.Add(toks[i + 2].Name);
                    toks.RemoveRange(i, 4);
                }
                else if (i + 3 < toks.Count && toks[i + 1].IsPunct(".") && toks[i + 2].IsPunct(".") && toks[i + 3].IsName)
                    toks.RemoveRange(i, 3);
                else if (i + 2 < toks.Count && toks[i + 1].IsPunct(".") && toks[i + 2].IsName && !(i + 3 < toks.Count && toks[i + 3].IsPunct(".")))
                {
                    bool owner;
                    lock (s_OwnersLock) owner = s_Owners.Contains(toks[i].Name);
                    if (owner) toks.RemoveRange(i, 2);
                }
            }
        }

        /// <summary>In every SELECT: alias=expr becomes expr AS alias, TOP n becomes LIMIT n.</summary>
        static void RewriteSelects(List<Tok> toks)
        {
            for (int i = 0; i < toks.Count; i++)
            {
                if (!toks[i].Is("SELECT")) continue;
                // end of this SELECT's scope: the ')' closing the enclosing parenthesis, or the end
                int depth = 0, scopeEnd = toks.Count;
                for (int j = i + 1; j < toks.Count; j++)
                {
                    if (toks[j].IsPunct("(")) depth++;
                    else if (toks[j].IsPunct(")") && --depth < 0) { scopeEnd = j; break; }
                }
                int p = NextSig(toks, i);
                if (p >= 0 && (toks[p].Is("DISTINCT") || toks[p].Is("ALL"))) p = NextSig(toks, p);
                string limit = null;
                if (p >= 0 && toks[p].Is("TOP"))
                {
                    int v = NextSig(toks, p), end;
                    if (v >= 0 && toks[v].IsPunct("("))
                    {
                        end = Matching(toks, v);
                        limit = Join(toks.GetRange(v + 1, end - v - 1));
                    }
                    else { end = v; limit = toks[v].Text; }
                    toks.RemoveRange(p, end - p + 1);
                    scopeEnd -= end - p + 1;
                    if (p < toks.Count && toks[p].Is("PERCENT")) { toks.RemoveAt(p); scopeEnd--; }
                }
                int listStart = p < 0 ? toks.Count : p;
                int listEnd = scopeEnd;
                depth = 0;
                for (int j = listStart; j < scopeEnd; j++)
                {
                    if (toks[j].IsPunct("(")) depth++;
                    else if (toks[j].IsPunct(")")) depth--;
                    else if (depth == 0 && (toks[j].Is("FROM") || toks[j].Is("WHERE") || toks[j].Is("GROUP") || toks[j].Is("ORDER")
                             || toks[j].Is("UNION") || toks[j].Is("INTO") || toks[j].Is("HAVING") || toks[j].Is("EXCEPT")
                             || toks[j].Is("INTERSECT")))
                    { listEnd = j; break; }
                }
                List<int[]> items = SplitCommas(toks, listStart, listEnd);
                for (int k = items.Count - 1; k >= 0; k--)
                {
                    int a = items[k][0], b = items[k][1];
                    int n1 = NextSig(toks, a - 1);
                    if (n1 < 0 || n1 >= b || !toks[n1].IsName || (toks[n1].Kind == TokKind.Word && s_Keywords.Contains(toks[n1].Text))) continue;
                    int n2 = NextSig(toks, n1);
                    if (n2 < 0 || n2 >= b || !toks[n2].IsPunct("=")) continue;
                    Tok alias = toks[n1];
                    List<Tok> expr = toks.GetRange(n2 + 1, b - n2 - 1);
                    List<Tok> repl = new List<Tok>(expr);
                    repl.Add(new Tok(TokKind.Space, " "));
                    repl.Add(new Tok(TokKind.Word, "AS"));
                    repl.Add(new Tok(TokKind.Space, " "));
                    repl.Add(alias);
                    repl.Add(new Tok(TokKind.Space, " "));
                    toks.RemoveRange(n1, b - n1);
                    toks.InsertRange(n1, repl);
                    scopeEnd += repl.Count - (b - n1);
                }
                if (limit != null)
                {
                    toks.Insert(scopeEnd, new Tok(TokKind.Space, " LIMIT " + limit + " "));
                }
            }
        }

        /// <summary>UPDATE T SET ... FROM T A, X B WHERE ... becomes UPDATE T AS A SET ... FROM X B WHERE ...,
        /// so that only A's rows are updated.</summary>
        static void RewriteUpdateFrom(List<Tok> toks, int first)
        {
            int target = NextSig(toks, first);
            if (target < 0 || !toks[target].IsName) return;
            string targetName = toks[target].Name;
            int depth = 0, setAt = -1, fromAt = -1, whereAt = toks.Count;
            for (int j = target + 1; j < toks.Count; j++)
            {
                if (toks[j].IsPunct("(")) depth++;
                else if (toks[j].IsPunct(")")) depth--;
                else if (depth == 0 && setAt < 0 && toks[j].Is("SET")) setAt = j;
                else if (depth == 0 && setAt >= 0 && fromAt < 0 && toks[j].Is("FROM")) fromAt = j;
                else if (depth == 0 && fromAt >= 0 && toks[j].Is("WHERE")) { whereAt = j; break; }
            }
            if (fromAt < 0) return;
            List<int[]> items = SplitCommas(toks, fromAt + 1, whereAt);
            string alias = null;
            for (int k = items.Count - 1; k >= 0; k--)
            {
                int a = items[k][0], b = items[k][1];
                List<Tok> sig = new List<Tok>();
                for (int j = a; j < b; j++) if (toks[j].Kind != TokKind.Space) sig.Add(toks[j]);
                if (sig.Count == 0 || !sig[0].IsName || !string.Equals(sig[0].Name, targetName, StringComparison.OrdinalIgnoreCase)) continue;
                if (sig.Count >= 2 && sig[sig.Count - 1].IsName && !sig[sig.Count - 1].Is("AS")) alias = sig[sig.Count - 1].Name;
                // remove the item with one neighbouring comma
                int ra = a, rb = b;
                if (k < items.Count - 1) rb = b + 1;
                else if (k > 0) ra = a - 1;
                toks.RemoveRange(ra, rb - ra);
                toks.Insert(ra, new Tok(TokKind.Space, " "));
                items.RemoveAt(k);
                break;
            }
            if (items.Count == 0)
                toks.RemoveAt(fromAt);
            if (alias != null)
                toks.Insert(target + 1, new Tok(TokKind.Space, " AS " + alias + " "));
        }

        /// <summary>INSERT INTO T(cols) (SELECT ...) becomes INSERT INTO T(cols) SELECT ...</summary>
        static void UnwrapInsertSelect(List<Tok> toks, int first)
        {
            int j = NextSig(toks, first);
            if (j >= 0 && toks[j].Is("INTO")) j = NextSig(toks, j);
            if (j < 0) return;
            j = NextSig(toks, j);
            if (j >= 0 && toks[j].IsPunct("(")) j = NextSig(toks, Matching(toks, j));
            if (j < 0 || !toks[j].IsPunct("(")) return;
            int s = NextSig(toks, j);
            if (s < 0 || !toks[s].Is("SELECT")) return;
            int close = Matching(toks, j);
            if (close < toks.Count) toks[close] = new Tok(TokKind.Space, " ");
            toks[j] = new Tok(TokKind.Space, " ");
        }

        /// <summary>CREATE TABLE / INDEX: drops the SQL Server storage options, maps IDENTITY, (max) and
        /// collations, and makes the text columns case-insensitive like a _CI_ collation.</summary>
        static void RewriteCreate(List<Tok> toks, int first)
        {
            // storage options
            for (int i = 0; i < toks.Count; i++)
            {
                Tok t = toks[i];
                int nx = NextSig(toks, i);
                if (t.Is("CLUSTERED") || t.Is("NONCLUSTERED")) { toks[i] = new Tok(TokKind.Space, " "); continue; }
                if ((t.Is("ON") || t.Is("TEXTIMAGE_ON")) && nx >= 0 && toks[nx].IsName && toks[nx].Name.Equals("PRIMARY", StringComparison.OrdinalIgnoreCase)
                    && (NextSig(toks, nx) < 0 || !toks[NextSig(toks, nx)].Is("KEY")))
                {
                    toks.RemoveRange(i, nx - i + 1);
                    toks.Insert(i, new Tok(TokKind.Space, " "));
                    continue;
                }
                if (t.Is("WITH") && nx >= 0 && toks[nx].IsPunct("("))
                {
                    int close = Matching(toks, nx);
                    toks.RemoveRange(i, Math.Min(close, toks.Count - 1) - i + 1);
                    toks.Insert(i, new Tok(TokKind.Space, " "));
                    continue;
                }
                if (t.IsPunct("(") && nx >= 0 && toks[nx].Is("MAX") && NextSig(toks, nx) >= 0 && toks[NextSig(toks, nx)].IsPunct(")"))
                {
                    toks.RemoveRange(i, NextSig(toks, nx) - i + 1);
                    i--;
                    continue;
                }
                if (t.Is("COLLATE") && nx >= 0) { toks[nx] = new Tok(TokKind.Word, "NOCASE"); continue; }
                if (t.Is("DEFAULT") && nx >= 0 && toks[nx].Kind == TokKind.Word && NextSig(toks, nx) >= 0 && toks[NextSig(toks, nx)].IsPunct("("))
                {
                    int close = Matching(toks, NextSig(toks, nx));
                    if (close < toks.Count) toks.Insert(close + 1, new Tok(TokKind.Punct, ")"));
                    toks.Insert(nx, new Tok(TokKind.Punct, "("));
                    continue;
                }
            }
            int what = NextSig(toks, first);
            if (what < 0 || !toks[what].Is("TABLE")) return;
            int name = NextSig(toks, what);
            int open = name < 0 ? -1 : NextSig(toks, name);
            if (open < 0 || !toks[open].IsPunct("(")) return;
            int bodyEnd = Matching(toks, open);
            List<int[]> items = SplitCommas(toks, open + 1, bodyEnd);
            // primary key declared as a table constraint
            List<string> pkCols = new List<string>();
            int[] pkItem = null;
            foreach (int[] it in items)
            {
                List<int> sig = SigIndexes(toks, it[0], it[1]);
                if (sig.Count == 0) continue;
                int k = 0;
                if (toks[sig[0]].Is("CONSTRAINT")) k = 2;
                if (k + 1 < sig.Count && toks[sig[k]].Is("PRIMARY") && toks[sig[k + 1]].Is("KEY"))
                {
                    pkItem = it;
                    foreach (int x in sig) if (x > sig[k + 1] && toks[x].IsName && !toks[x].Is("ASC") && !toks[x].Is("DESC")) pkCols.Add(toks[x].Name);
                }
            }
            for (int k = items.Count - 1; k >= 0; k--)
            {
                int a = items[k][0], b = items[k][1];
                List<int> sig = SigIndexes(toks, a, b);
                if (sig.Count < 2 || !toks[sig[0]].IsName) continue;
                Tok first0 = toks[sig[0]];
                if (first0.Is("CONSTRAINT") || first0.Is("PRIMARY") || first0.Is("UNIQUE") || first0.Is("FOREIGN") || first0.Is("CHECK")) continue;
                string colName = first0.Name;
                int typeAt = sig[1];
                if (toks[typeAt].Kind == TokKind.QuotedId) toks[typeAt] = new Tok(TokKind.Word, toks[typeAt].Name);
                string type = toks[typeAt].Name.ToLowerInvariant();
                int typeEnd = typeAt;
                int afterType = NextSig(toks, typeAt);
                if (afterType >= 0 && afterType < b && toks[afterType].IsPunct("(")) typeEnd = Matching(toks, afterType);
                int identity = -1;
                bool hasCollate = false, inlinePk = false;
                foreach (int x in sig)
                {
                    if (toks[x].Is("IDENTITY")) identity = x;
                    if (toks[x].Is("COLLATE")) hasCollate = true;
                    if (toks[x].Is("PRIMARY")) inlinePk = true;
                }
                if (identity >= 0)
                {
                    int idEnd = identity;
                    int nx = NextSig(toks, identity);
                    if (nx >= 0 && nx < b && toks[nx].IsPunct("(")) idEnd = Matching(toks, nx);
                    bool onlyPk = inlinePk || (pkCols.Count == 1 && pkCols[0].Equals(colName, StringComparison.OrdinalIgnoreCase));
                    toks.RemoveRange(identity, idEnd - identity + 1);
                    if (onlyPk)
                    {
                        if (inlinePk)
                        {
                            for (int x = a; x < toks.Count; x++)
                                if (toks[x].Is("PRIMARY")) { int key = NextSig(toks, x); toks.RemoveRange(x, key - x + 1); break; }
                        }
                        toks.Insert(identity, new Tok(TokKind.Space, " PRIMARY KEY AUTOINCREMENT "));
                        toks.RemoveRange(typeAt, typeEnd - typeAt + 1);
                        toks.Insert(typeAt, new Tok(TokKind.Word, "INTEGER"));
                        if (!inlinePk && pkItem != null)
                        {
                            // drop the table constraint with its comma (it comes after this column)
                            foreach (int[] it in SplitCommas(toks, open + 1, Matching(toks, open)))
                            {
                                List<int> s2 = SigIndexes(toks, it[0], it[1]);
                                int kk = s2.Count > 0 && toks[s2[0]].Is("CONSTRAINT") ? 2 : 0;
                                if (kk + 1 < s2.Count && toks[s2[kk]].Is("PRIMARY") && toks[s2[kk + 1]].Is("KEY"))
                                { toks.RemoveRange(it[0] - 1, it[1] - it[0] + 1); break; }
                            }
                        }
                    }
                    continue;
                }
                if (!hasCollate && (type.Contains("char") || type == "text" || type == "ntext" || type == "sysname"))
                    toks.Insert(typeEnd + 1, new Tok(TokKind.Space, " COLLATE NOCASE "));
            }
        }

        static List<int> SigIndexes(List<Tok> toks, int a, int b)
        {
            List<int> r = new List<int>();
            for (int j = a; j < b && j < toks.Count; j++) if (toks[j].Kind != TokKind.Space) r.Add(j);
            return r;
        }

        /// <summary>Column a parameter is compared with or assigned to (col=@p, INSERT (col) VALUES (@p)).</summary>
        public static Dictionary<string, string> ParameterColumns(List<Tok> toks)
        {
            Dictionary<string, string> map = new Dictionary<string, string>(StringComparer.OrdinalIgnoreCase);
            for (int i = 0; i < toks.Count; i++)
            {
                if (toks[i].Kind != TokKind.Var) continue;
                int op = PrevSig(toks, i);
                if (op < 0 || !(toks[op].IsPunct("=") || toks[op].IsPunct("<>") || toks[op].IsPunct("!="))) continue;
                int col = PrevSig(toks, op);
                if (col >= 0 && toks[col].IsName && !map.ContainsKey(toks[i].Text)) map[toks[i].Text] = toks[col].Name;
            }
            int first = FirstSig(toks);
            if (first >= 0 && toks[first].Is("INSERT"))
            {
                int open = -1, values = -1;
                for (int i = first; i < toks.Count; i++)
                {
                    if (open < 0 && toks[i].IsPunct("(")) open = i;
                    if (toks[i].Is("VALUES")) { values = NextSig(toks, i); break; }
                    if (toks[i].Is("SELECT")) break;
                }
                if (open >= 0 && values >= 0 && toks[values].IsPunct("("))
                {
                    List<int[]> cols = SplitCommas(toks, open + 1, Matching(toks, open));
                    List<int[]> vals = SplitCommas(toks, values + 1, Matching(toks, values));
                    for (int k = 0; k < cols.Count && k < vals.Count; k++)
                    {
                        List<int> c = SigIndexes(toks, cols[k][0], cols[k][1]);
                        List<int> v = SigIndexes(toks, vals[k][0], vals[k][1]);
                        if (c.Count == 1 && v.Count == 1 && toks[v[0]].Kind == TokKind.Var)
                            map[toks[v[0]].Text] = toks[c[0]].Name;
                    }
                }
            }
            return map;
        }
    }
}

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
    }

    internal static class TSql
    {
        // SET options the client sends; they are taken as statements of their own.
        static readonly HashSet<string> s_SetOptions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        { "FMTONLY", "NO_BROWSETABLE" };
        static readonly Regex s_GoLine = new Regex(@"^[ \t]*GO[ \t]*;?[ \t]*\r?$",
            RegexOptions.Multiline | RegexOptions.IgnoreCase);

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
                    // A system function such as @@IDENTITY or @@ROWCOUNT is tokenized as a
                    // variable, so BindParameters looks it up in the request's parameters and
                    // fails with 137 when it is not there, where SQL Server supplies its value.
                    toks.Add(new Tok(TokKind.Var, s.Substring(start, i - start)));
                }
                else if (char.IsDigit(c))
                {
                    while (i < n && (char.IsLetterOrDigit(s[i]) || s[i] == '.')) i++;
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
                    if (two == "<=" || two == ">=" || two == "<>")
                        i += 2;
                    else
                        i++;
                    toks.Add(new Tok(TokKind.Punct, s.Substring(start, i - start)));
                }
            }
            return toks;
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

        /// <summary>Splits a script or batch into statements: GO lines, ';' and SET options at the outer level
        /// start new ones. CREATE PROCEDURE takes the rest of its GO chunk.</summary>
        public static List<List<Tok>> Split(string script)
        {
            List<List<Tok>> result = new List<List<Tok>>();
            foreach (string chunk in s_GoLine.Split(script))
            {
                List<Tok> toks = Tokenize(chunk);
                List<Tok> cur = new List<Tok>();
                int depth = 0;
                bool procedure = false;
                for (int i = 0; i < toks.Count; i++)
                {
                    Tok t = toks[i];
                    if (procedure) { cur.Add(t); continue; }
                    if (t.IsPunct("(")) depth++;
                    else if (t.IsPunct(")")) depth--;
                    if (depth == 0 && t.IsPunct(";"))
                    {
                        Flush(result, ref cur);
                        continue;
                    }
                    // Apart from SET FMTONLY and SET NO_BROWSETABLE, two statements with no ';'
                    // between them stay one statement here, where SQL Server runs them as separate
                    // statements of the batch.
                    if (depth == 0 && t.Kind == TokKind.Word && HasSignificant(cur))
                    {
                        if (t.Is("SET") && NextWord(toks, i) != null && s_SetOptions.Contains(NextWord(toks, i)))
                            Flush(result, ref cur);
                    }
                    if (!HasSignificant(cur) && t.Kind == TokKind.Word)
                    {
                        if (t.Is("CREATE") && NextWord(toks, i) != null
                            && NextWord(toks, i).Equals("PROCEDURE", StringComparison.OrdinalIgnoreCase))
                            procedure = true;
                    }
                    cur.Add(t);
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
            return Join(toks);
        }

        /// <summary>db.owner.table becomes table.</summary>
        public static void StripMultiPartNames(List<Tok> toks)
        {
            for (int i = 0; i < toks.Count; i++)
            {
                if (!toks[i].IsName || (i > 0 && toks[i - 1].IsPunct("."))) continue;
                // Only three-part names are shortened; a two-part table name such as owner.table
                // is left as it is, and SQLite then reads the first part as a database name, while
                // SQL Server reads it as the schema.
                if (i + 4 < toks.Count && toks[i + 1].IsPunct(".") && toks[i + 2].IsName && toks[i + 3].IsPunct(".") && toks[i + 4].IsName)
                    toks.RemoveRange(i, 4);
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
                if (p >= 0 && toks[p].Is("DISTINCT")) p = NextSig(toks, p);
                string limit = null;
                if (p >= 0 && toks[p].Is("TOP"))
                {
                    int v = NextSig(toks, p), end;
                    end = v; limit = toks[v].Text;
                    toks.RemoveRange(p, end - p + 1);
                    scopeEnd -= end - p + 1;
                }
                int listStart = p < 0 ? toks.Count : p;
                int listEnd = scopeEnd;
                depth = 0;
                for (int j = listStart; j < scopeEnd; j++)
                {
                    if (toks[j].IsPunct("(")) depth++;
                    else if (toks[j].IsPunct(")")) depth--;
                    else if (depth == 0 && toks[j].Is("FROM"))
                    { listEnd = j; break; }
                }
                List<int[]> items = SplitCommas(toks, listStart, listEnd);
                for (int k = items.Count - 1; k >= 0; k--)
                {
                    int a = items[k][0], b = items[k][1];
                    int n1 = NextSig(toks, a - 1);
                    if (n1 < 0 || n1 >= b || !toks[n1].IsName) continue;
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
                toks.RemoveRange(ra, rb - ra);
                toks.Insert(ra, new Tok(TokKind.Space, " "));
                items.RemoveAt(k);
                break;
            }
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

        /// <summary>CREATE TABLE: maps (max) and makes the text columns case-insensitive like a _CI_
        /// collation.</summary>
        static void RewriteCreate(List<Tok> toks, int first)
        {
            for (int i = 0; i < toks.Count; i++)
            {
                Tok t = toks[i];
                int nx = NextSig(toks, i);
                if (t.IsPunct("(") && nx >= 0 && toks[nx].Is("MAX") && NextSig(toks, nx) >= 0 && toks[NextSig(toks, nx)].IsPunct(")"))
                {
                    toks.RemoveRange(i, NextSig(toks, nx) - i + 1);
                    i--;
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
            for (int k = items.Count - 1; k >= 0; k--)
            {
                int a = items[k][0], b = items[k][1];
                List<int> sig = SigIndexes(toks, a, b);
                if (sig.Count < 2 || !toks[sig[0]].IsName) continue;
                Tok first0 = toks[sig[0]];
                if (first0.Is("PRIMARY")) continue;
                int typeAt = sig[1];
                string type = toks[typeAt].Name.ToLowerInvariant();
                int typeEnd = typeAt;
                int afterType = NextSig(toks, typeAt);
                if (afterType >= 0 && afterType < b && toks[afterType].IsPunct("(")) typeEnd = Matching(toks, afterType);
                // SQLite's NOCASE folds only ASCII letters, so text with other letters still
                // compares case-sensitively, unlike a SQL Server _CI_ collation.
                if (type.Contains("char"))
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
                if (op < 0 || !toks[op].IsPunct("=")) continue;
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

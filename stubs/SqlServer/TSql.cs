// Part of the SQL Server stand-in (stubs/SqlServer) that EltaRia's System.Data.SqlClient calls talk
// to: reads the T-SQL text of a batch as SQL Server would and rewrites it for PostgreSQL, outside
// string literals, comments and dollar-quoted bodies ([name] -> name, TOP n -> LIMIT n, GETDATE() ->
// LOCALTIMESTAMP, ISNULL -> COALESCE, LIKE -> ILIKE as under a case-insensitive collation,
// string + string -> ||, db..name -> name, master..sysdatabases -> the list of practice databases,
// @p -> a PostgreSQL parameter).
using System;
using System.Collections.Generic;
using System.Linq;
using System.Text;

namespace EltaRia.Stubs.SqlServer
{
    internal enum TokenKind { Space, Comment, Word, QuotedName, String, Dollar, Parameter, Number, Symbol }

    internal sealed class Token
    {
        public TokenKind Kind;
        public string Text;     // as written; for QuotedName the bare name, for String the literal without the N prefix
        public string Upper { get { return Text.ToUpperInvariant(); } }
        public bool Is(string word) { return Kind == TokenKind.Word && string.Equals(Text, word, StringComparison.OrdinalIgnoreCase); }
        public bool IsSymbol(string s) { return Kind == TokenKind.Symbol && Text == s; }
        public bool Significant { get { return Kind != TokenKind.Space && Kind != TokenKind.Comment; } }
        public override string ToString() { return Text; }
    }

    /// <summary>One statement of a batch, rewritten for PostgreSQL.</summary>
    internal sealed class Statement
    {
        public List<Token> Tokens;
        public string Sql;
        public List<string> Parameters = new List<string>();
        /// <summary>The first significant words, upper case, for recognising the statements the stand-in answers itself.</summary>
        public string[] Words;
        public string Original { get { return string.Concat(Tokens.Select(t => t.Kind == TokenKind.QuotedName ? "[" + t.Text + "]" : t.Text)); } }
    }

    internal static class TSql
    {
        /// <summary>Stands for @@TRANCOUNT until the session puts in its own count.</summary>
        public const string TranCount = "/*@@trancount*/0";

        public const string PracticeDatabases =
            "(SELECT datname::varchar AS name FROM pg_catalog.pg_database WHERE NOT datistemplate AND datname <> 'postgres')";

        /// <summary>T-SQL's session options that "SET name ON|OFF" switches; the stand-in keeps FMTONLY and NO_BROWSETABLE and ignores the others.</summary>
        public static readonly HashSet<string> SetOptions = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "FMTONLY", "NO_BROWSETABLE", "NOCOUNT", "ANSI_NULLS", "ANSI_PADDING", "ANSI_WARNINGS", "ARITHABORT", "CONCAT_NULL_YIELDS_NULL",
            "QUOTED_IDENTIFIER", "NUMERIC_ROUNDABORT", "XACT_ABORT", "IMPLICIT_TRANSACTIONS", "CURSOR_CLOSE_ON_COMMIT", "ANSI_NULL_DFLT_ON",
            "ANSI_NULL_DFLT_OFF", "ANSI_DEFAULTS", "NOEXEC", "PARSEONLY", "SHOWPLAN_ALL", "SHOWPLAN_TEXT", "SHOWPLAN_XML", "STATISTICS"
        };

        private static readonly HashSet<string> ClauseWords = new HashSet<string>(StringComparer.OrdinalIgnoreCase)
        {
            "WHERE", "ORDER", "GROUP", "HAVING", "JOIN", "INNER", "LEFT", "RIGHT", "FULL", "CROSS", "ON", "UNION", "LIMIT", "AS", "WITH"
        };

        public static List<Token> Lex(string sql)
        {
            var tokens = new List<Token>();
            int i = 0, n = sql.Length;
            while (i < n)
            {
                char c = sql[i];
                int start = i;
                TokenKind kind;
                string text = null;
                if (char.IsWhiteSpace(c)) { while (i < n && char.IsWhiteSpace(sql[i])) i++; kind = TokenKind.Space; }
                else if (c == '-' && i + 1 < n && sql[i + 1] == '-') { while (i < n && sql[i] != '\n') i++; kind = TokenKind.Comment; }
                else if (c == '/' && i + 1 < n && sql[i + 1] == '*')
                {
                    int depth = 0;
                    do
                    {
                        if (sql[i] == '/' && i + 1 < n && sql[i + 1] == '*') { depth++; i += 2; }
                        else if (sql[i] == '*' && i + 1 < n && sql[i + 1] == '/') { depth--; i += 2; }
                        else i++;
                    } while (i < n && depth > 0);
                    kind = TokenKind.Comment;
                }
                else if (c == '\'' || ((c == 'N' || c == 'n') && i + 1 < n && sql[i + 1] == '\'' && (i == 0 || !IsNameChar(sql[i - 1]))))
                {
                    if (c != '\'') { i++; start = i; }
                    i++;
                    while (i < n) { if (sql[i] == '\'') { if (i + 1 < n && sql[i + 1] == '\'') i += 2; else { i++; break; } } else i++; }
                    kind = TokenKind.String;
                }
                else if (c == '"' || c == '[')
                {
                    // Double quotes always delimit a name here, as in SQL Server with
                    // QUOTED_IDENTIFIER ON; SQL Server reads double-quoted text as a string
                    // literal when that option is OFF, and this stub ignores the option.
                    char close = c == '"' ? '"' : ']';
                    var sb = new StringBuilder();
                    i++;
                    while (i < n) { if (sql[i] == close) { if (i + 1 < n && sql[i + 1] == close) { sb.Append(close); i += 2; } else { i++; break; } } else sb.Append(sql[i++]); }
                    // a subscript (arr[i], ARRAY[x]) follows a name or bracket without a space
                    bool subscript = start > 0 && (IsNameChar(sql[start - 1]) || sql[start - 1] == ']' || sql[start - 1] == ')');
                    // SQL Server reads any text between brackets as a name, such as [1st] or [a
                    // b]. Here an opening bracket whose content is empty or starts with a digit,
                    // space or symbol stays a single '[' symbol token. Scanning then resumes just
                    // after that bracket.
                    if (c == '[' && (subscript || sb.Length == 0 || !(char.IsLetter(sb[0]) || sb[0] == '_')))
                    {
                        i = start + 1; kind = TokenKind.Symbol;
                    }
                    else { kind = TokenKind.QuotedName; text = sb.ToString(); }
                }
                else if (c == '$' && (i == 0 || !IsNameChar(sql[i - 1])) && DollarTag(sql, i) != null)
                {
                    string tag = DollarTag(sql, i);
                    int end = sql.IndexOf(tag, i + tag.Length, StringComparison.Ordinal);
                    i = end < 0 ? n : end + tag.Length;
                    kind = TokenKind.Dollar;
                }
                else if (c == '@' && i + 1 < n && (IsNameStart(sql[i + 1]) || sql[i + 1] == '@'))
                {
                    i += 2;
                    while (i < n && IsNameChar(sql[i])) i++;
                    kind = sql[start + 1] == '@' ? TokenKind.Word : TokenKind.Parameter;
                }
                else if (IsNameStart(c)) { while (i < n && IsNameChar(sql[i])) i++; kind = TokenKind.Word; }
                else if (char.IsDigit(c) || (c == '.' && i + 1 < n && char.IsDigit(sql[i + 1])))
                {
                    while (i < n && (char.IsDigit(sql[i]) || sql[i] == '.')) i++;
                    kind = TokenKind.Number;
                }
                else { i++; kind = TokenKind.Symbol; }
                tokens.Add(new Token { Kind = kind, Text = text ?? sql.Substring(start, i - start) });
            }
            return tokens;
        }

        private static bool IsNameStart(char c) { return char.IsLetter(c) || c == '_' || c == '#'; }
        private static bool IsNameChar(char c) { return char.IsLetterOrDigit(c) || c == '_' || c == '#' || c == '$'; }

        private static string DollarTag(string sql, int i)
        {
            int j = i + 1;
            while (j < sql.Length && (char.IsLetterOrDigit(sql[j]) || sql[j] == '_')) j++;
            if (j >= sql.Length || sql[j] != '$' || (j > i + 1 && char.IsDigit(sql[i + 1]))) return null;
            return sql.Substring(i, j - i + 1);
        }

        /// <summary>Splits a batch into statements at ';' and around T-SQL's "SET option ON|OFF".</summary>
        public static List<Statement> Split(string sql)
        {
            var statements = new List<Statement>();
            var current = new List<Token>();
            var tokens = Lex(sql);
            Action flush = () =>
            {
                if (current.Any(t => t.Significant)) statements.Add(Rewrite(current));
                current = new List<Token>();
            };
            for (int i = 0; i < tokens.Count; i++)
            {
                var t = tokens[i];
                if (t.IsSymbol(";")) { flush(); continue; }
                int end = SetOptionEnd(tokens, i);
                if (end > 0)
                {
                    flush();
                    current.AddRange(tokens.Skip(i).Take(end - i + 1));
                    flush();
                    i = end;
                    continue;
                }
                current.Add(t);
            }
            flush();
            return statements;
        }

        /// <summary>If a T-SQL "SET NAME[, NAME] ON|OFF" starts at i, the index of its ON/OFF, else -1.</summary>
        private static int SetOptionEnd(List<Token> tokens, int i)
        {
            if (!tokens[i].Is("SET")) return -1;
            int first = Next(tokens, i);
            if (first < 0 || !SetOptions.Contains(tokens[first].Text)) return -1;
            for (int j = i + 1; j < tokens.Count; j++)
            {
                var t = tokens[j];
                if (!t.Significant || t.IsSymbol(",")) continue;
                if (t.Kind != TokenKind.Word) return -1;
                if ((t.Is("ON") || t.Is("OFF")) && j > i + 2) return j;
            }
            return -1;
        }

        private static int Next(List<Token> tokens, int i)
        {
            for (int j = i + 1; j < tokens.Count; j++) if (tokens[j].Significant) return j;
            return -1;
        }

        private static int Previous(List<Token> tokens, int i)
        {
            for (int j = i - 1; j >= 0; j--) if (tokens[j].Significant) return j;
            return -1;
        }

        private static Statement Rewrite(List<Token> tokens)
        {
            var st = new Statement { Tokens = tokens };
            st.Words = tokens.Where(t => t.Significant).Take(4).Select(t => t.Kind == TokenKind.Word ? t.Upper : t.Text).ToArray();
            var sb = new StringBuilder();
            string limit = null;
            bool qualifierDropped = false;
            for (int i = 0; i < tokens.Count; i++)
            {
                var t = tokens[i];
                int next = Next(tokens, i), prev = Previous(tokens, i);
                bool qualified = !qualifierDropped && prev >= 0 && tokens[prev].IsSymbol(".");
                if (t.Significant) qualifierDropped = false;
                Token nt = next < 0 ? null : tokens[next], pt = prev < 0 ? null : tokens[prev];
                switch (t.Kind)
                {
                    case TokenKind.QuotedName:
                    case TokenKind.Word:
                        string name = t.Text;
                        bool bare = t.Kind == TokenKind.Word || name.All(ch => char.IsLetterOrDigit(ch) || ch == '_');
                        // db..name and dbo.name lose their qualifier; master..sysdatabases becomes the database list.
                        if (nt != null && nt.IsSymbol(".") && next + 1 < tokens.Count && tokens[next + 1].IsSymbol("."))
                        {
                            i = next + 1;
                            qualifierDropped = true;
                            continue;
                        }
                        if (!qualified && nt != null && nt.IsSymbol(".") && next + 2 < tokens.Count && string.Equals(tokens[next + 1].Text, "dbo", StringComparison.OrdinalIgnoreCase) &&
                            tokens[next + 2].IsSymbol("."))
                        {
                            i = next + 2;
                            qualifierDropped = true;
                            continue;
                        }
                        if (!qualified && string.Equals(name, "dbo", StringComparison.OrdinalIgnoreCase) && nt != null && nt.IsSymbol("."))
                        {
                            i = next;
                            qualifierDropped = true;
                            continue;
                        }
                        if (t.Kind == TokenKind.Word && !qualified)
                        {
                            string upper = t.Upper;
                            bool call = nt != null && nt.IsSymbol("(");
                            if (upper == "SYSDATABASES")
                            {
                                sb.Append(PracticeDatabases);
                                if (nt == null || nt.Kind != TokenKind.Word || ClauseWords.Contains(nt.Text)) sb.Append(" AS sysdatabases");
                                continue;
                            }
                            if (upper == "TOP" && pt != null && (pt.Is("SELECT") || pt.Is("DISTINCT") || pt.Is("ALL")))
                            {
                                int j = next;
                                bool paren = tokens[j].IsSymbol("(");
                                if (paren) j = Next(tokens, j);
                                if (j > 0 && tokens[j].Kind == TokenKind.Number)
                                {
                                    limit = tokens[j].Text;
                                    i = paren ? Next(tokens, j) : j;
                                    continue;
                                }
                            }
                            if ((upper == "GETDATE" || upper == "GETUTCDATE" || upper == "NEWID") && call && Next(tokens, next) > 0 && tokens[Next(tokens, next)].IsSymbol(")"))
                            {
                                sb.Append(upper == "GETDATE" ? "LOCALTIMESTAMP" : upper == "GETUTCDATE" ? "(now() AT TIME ZONE 'UTC')" : "gen_random_uuid()");
                                i = Next(tokens, next);
                                continue;
                            }
                            if (upper == "ISNULL" && call) { sb.Append("COALESCE"); continue; }
                            if (upper == "LEN" && call) { sb.Append("LENGTH"); continue; }
                            if (upper == "LIKE") { sb.Append("ILIKE"); continue; }
                            if (upper == "@@TRANCOUNT") { sb.Append(TranCount); continue; }
                            if (upper == "DB_NAME" && call && tokens[Next(tokens, next)].IsSymbol(")")) { sb.Append("current_database"); continue; }
                            if (upper == "@@VERSION") { sb.Append("version()"); continue; }
                            if (upper == "@@SPID") { sb.Append("pg_backend_pid()"); continue; }
                            if (upper == "@@IDENTITY") { sb.Append("lastval()"); continue; }
                            if (upper == "SCOPE_IDENTITY" && call) { sb.Append("lastval"); continue; }
                        }
                        sb.Append(bare ? name : "\"" + name.ToLowerInvariant().Replace("\"", "\"\"") + "\"");
                        continue;
                    case TokenKind.Parameter:
                        string p = t.Text.Substring(1).ToLowerInvariant();
                        if (!st.Parameters.Contains(p)) st.Parameters.Add(p);
                        sb.Append('@').Append(p);
                        continue;
                    case TokenKind.Symbol:
                        if (t.Text == "+" && ((pt != null && pt.Kind == TokenKind.String) ||
                            (nt != null && nt.Kind == TokenKind.String && !IsCast(tokens, next))))
                        {
                            sb.Append("||");
                            continue;
                        }
                        break;
                }
                sb.Append(t.Text);
            }
            string sql = sb.ToString().TrimEnd();
            st.Sql = limit == null ? sql : sql + " LIMIT " + limit;
            return st;
        }

        private static bool IsCast(List<Token> tokens, int i)
        {
            int a = Next(tokens, i);
            return a > 0 && tokens[a].IsSymbol(":") && a + 1 < tokens.Count && tokens[a + 1].IsSymbol(":");
        }

        /// <summary>The bare name of a possibly qualified, bracketed object name: "[dbo].[Table]" -> "table".</summary>
        public static string ObjectName(string name)
        {
            var parts = Lex(name ?? "").Where(t => t.Kind == TokenKind.Word || t.Kind == TokenKind.QuotedName).ToList();
            return parts.Count == 0 ? "" : parts[parts.Count - 1].Text.ToLowerInvariant();
        }

        /// <summary>The string value of a T-SQL literal token ('it''s' -> it's).</summary>
        public static string Unquote(Token t)
        {
            if (t.Kind == TokenKind.String) return t.Text.Substring(1, t.Text.Length - 2).Replace("''", "'");
            return t.Text;
        }
    }
}

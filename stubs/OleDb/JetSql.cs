// Stand-in for the Jet 4.0 SQL dialect of System.Data.OleDb (Microsoft.Jet.OLEDB.4.0), which Mono
// does not have: turns the Jet statements the analyzer sends into SQLite statements and gives the
// values back with the .NET types Jet would give. Used by the OleDb stand-in classes beside it.
using System;
using System.Collections.Generic;
using System.Globalization;
using System.Text;
using System.Text.RegularExpressions;

namespace System.Data.OleDb
{
    internal static class JetSql
    {
        internal const string DateFormat = "yyyy-MM-dd HH:mm:ss";
        private static readonly Regex DateText = new Regex(@"^\d{4}-\d{2}-\d{2} \d{2}:\d{2}:\d{2}$");
        private static readonly Regex UsDateText = new Regex(@"^\d{1,2}/\d{1,2}/\d{4} \d{1,2}:\d{2}:\d{2}( [AP]M)?$");
        private const char Mark = '\u0001';

        /// <summary>
        /// Rewrites one Jet statement for SQLite. Positional ? parameters become @p0, @p1, ...
        /// </summary>
        internal static string Translate(string sql, out int parameterCount)
        {
            List<string> literals = new List<string>();
            StringBuilder code = new StringBuilder();
            parameterCount = 0;
            bool insert = Regex.IsMatch(sql, @"^\s*INSERT\b", RegexOptions.IgnoreCase);
            for (int i = 0; i < sql.Length; i++)
            {
                char c = sql[i];
                if (c == '\'' || c == '"')
                {
                    // Jet takes both quotes for text; SQLite reads double quotes as names.
                    int end = i + 1;
                    StringBuilder text = new StringBuilder();
                    while (end < sql.Length)
                    {
                        if (sql[end] == c && end + 1 < sql.Length && sql[end + 1] == c) { text.Append(c); end += 2; continue; }
                        if (sql[end] == c) break;
                        text.Append(sql[end++]);
                    }
                    // Jet stores a date given as text (a DateTime's ToString) as a date: kept in the one text form.
                    string value = insert && UsDateText.IsMatch(text.ToString()) ? ParseDate(text.ToString()).ToString(DateFormat, CultureInfo.InvariantCulture) : text.ToString();
                    code.Append(Literal(literals, "'" + value.Replace("'", "''") + "'"));
                    i = end;
                }
                else if (c == '`' || c == '[')
                {
                    int end = sql.IndexOf(c == '`' ? '`' : ']', i + 1);
                    if (end < 0) end = sql.Length - 1;
                    code.Append(Literal(literals, "`" + sql.Substring(i + 1, end - i - 1) + "`"));
                    i = end;
                }
                else if (c == '#')
                {
                    int end = sql.IndexOf('#', i + 1);
                    if (end < 0) end = sql.Length - 1;
                    code.Append(Literal(literals, "'" + ParseDate(sql.Substring(i + 1, end - i - 1)).ToString(DateFormat, CultureInfo.InvariantCulture) + "'"));
                    i = end;
                }
                else if (c == '?')
                {
                    code.Append("@p" + parameterCount++);
                }
                else
                {
                    code.Append(c);
                }
            }

            string s = code.ToString();
            s = Regex.Replace(s, @"@@IDENTITY", "last_insert_rowid()", RegexOptions.IgnoreCase);
            // id AUTOINCREMENT NOT NULL ... PRIMARY KEY (id) -> id INTEGER PRIMARY KEY AUTOINCREMENT
            if (Regex.IsMatch(s, @"\b(AUTOINCREMENT|COUNTER)\b", RegexOptions.IgnoreCase))
            {
                s = Regex.Replace(s, @"\b(AUTOINCREMENT|COUNTER)\b(\s+NOT\s+NULL)?", "INTEGER PRIMARY KEY AUTOINCREMENT", RegexOptions.IgnoreCase);
                s = Regex.Replace(s, @",\s*PRIMARY\s+KEY\s*\([^)]*\)", "", RegexOptions.IgnoreCase);
            }
            Match top = Regex.Match(s, @"^\s*SELECT\s+TOP\s+(\d+)\s+", RegexOptions.IgnoreCase);
            if (top.Success)
                s = "SELECT " + s.Substring(top.Length) + " LIMIT " + top.Groups[1].Value;
            s = RewriteCalls(s, "DATEDIFF", args =>
                "(CAST(strftime('%s'," + args[2] + ") AS INTEGER) - CAST(strftime('%s'," + args[1] + ") AS INTEGER))" + DateDiffScale(Restore(args[0], literals)));
            s = RewriteCalls(s, "Format", args =>
                "strftime(" + Literal(literals, "'" + FormatPattern(Restore(args[1], literals)) + "'") + "," + args[0] + ")");
            return Restore(s, literals);
        }

        /// <summary>
        /// Jet's answer type for a value read back: whole numbers as Int32, dates as DateTime.
        /// </summary>
        internal static object ToJetValue(object value, string declaredType)
        {
            if (value == null || value == DBNull.Value) return DBNull.Value;
            string type = (declaredType ?? "").ToUpperInvariant();
            if (type.Contains("CHAR") || type == "MEMO" || type == "NVARCHAR")
                return Convert.ToString(value, CultureInfo.InvariantCulture);
            if (type.Contains("DATE") || type.Contains("TIME"))
                return value is DateTime ? value : ParseDate(Convert.ToString(value, CultureInfo.InvariantCulture));
            if (type.Contains("INT") || type == "LONG" || type == "COUNTER")
            {
                if (value is string && !Regex.IsMatch((string)value, @"^-?\d+(\.\d+)?$")) return value;
                return Convert.ToInt32(value, CultureInfo.InvariantCulture);
            }
            if (type.Contains("DOUBLE") || type.Contains("REAL") || type.Contains("FLOAT"))
                return value is string ? value : (object)Convert.ToDouble(value, CultureInfo.InvariantCulture);
            // An expression without a declared type (MIN, COUNT, @@IDENTITY, ...).
            if (value is long && (long)value >= int.MinValue && (long)value <= int.MaxValue) return (int)(long)value;
            if (value is string && DateText.IsMatch((string)value)) return ParseDate((string)value);
            return value;
        }

        /// <summary>
        /// A parameter value as SQLite stores it: dates in the one text form the dialect compares.
        /// </summary>
        internal static object ToSqliteValue(object value)
        {
            if (value is DateTime) return ((DateTime)value).ToString(DateFormat, CultureInfo.InvariantCulture);
            if (value is bool) return (bool)value ? 1 : 0;
            return value ?? DBNull.Value;
        }

        internal static DateTime ParseDate(string text)
        {
            text = text.Trim();
            DateTime result;
            string[] formats = { DateFormat, "yyyy-MM-dd H:mm:ss", "yyyy-MM-dd", "yyyy/MM/dd HH:mm:ss", "M/d/yyyy h:mm:ss tt", "M/d/yyyy H:mm:ss", "M/d/yyyy" };
            if (DateTime.TryParseExact(text, formats, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out result)) return result;
            if (DateTime.TryParse(text, CultureInfo.InvariantCulture, DateTimeStyles.AllowWhiteSpaces, out result)) return result;
            return DateTime.Parse(text, CultureInfo.CurrentCulture);
        }

        /// <summary>
        /// Gives whole seconds divided down, so a day counts only after 86400 seconds; Jet's
        /// DateDiff counts boundaries crossed, so 23:00 to 01:00 the next day gives 1 for "d" in
        /// Jet and 0 here. Intervals other than n, h and d give seconds here.
        /// </summary>
        private static string DateDiffScale(string interval)
        {
            switch (interval.Trim('\'').ToLowerInvariant())
            {
                case "n": return " / 60";
                case "h": return " / 3600";
                case "d": return " / 86400";
                default: return "";
            }
        }

        /// <summary>
        /// Only these six tokens are turned, and mm always becomes the month, whereas Jet's Format
        /// reads mm after h or hh as minutes.
        /// </summary>
        private static string FormatPattern(string jetPattern)
        {
            string p = jetPattern.Trim('\'');
            return p.Replace("yyyy", "%Y").Replace("mm", "%m").Replace("dd", "%d").Replace("hh", "%H").Replace("nn", "%M").Replace("ss", "%S");
        }

        private static string Literal(List<string> literals, string text)
        {
            literals.Add(text);
            return Mark + (literals.Count - 1).ToString(CultureInfo.InvariantCulture) + Mark;
        }

        private static string Restore(string s, List<string> literals)
        {
            return Regex.Replace(s, Mark + @"(\d+)" + Mark, m => literals[int.Parse(m.Groups[1].Value, CultureInfo.InvariantCulture)]);
        }

        /// <summary>
        /// Replaces each call name(a, b, ...) by what build makes of its top-level arguments.
        /// </summary>
        private static string RewriteCalls(string s, string name, Func<string[], string> build)
        {
            Regex call = new Regex(@"\b" + name + @"\s*\(", RegexOptions.IgnoreCase);
            Match m;
            while ((m = call.Match(s)).Success)
            {
                int depth = 1, i = m.Index + m.Length, start = i;
                List<string> args = new List<string>();
                for (; i < s.Length && depth > 0; i++)
                {
                    if (s[i] == '(') depth++;
                    else if (s[i] == ')') depth--;
                    if ((depth == 1 && s[i] == ',') || depth == 0)
                    {
                        args.Add(s.Substring(start, i - start).Trim());
                        start = i + 1;
                    }
                }
                s = s.Substring(0, m.Index) + build(args.ToArray()) + s.Substring(i);
            }
            return s;
        }
    }
}

// Stand-in for SQL Server: hands the program's T-SQL to MariaDB. These are the rewrites, only for the
// T-SQL forms that the given SQL uses and MariaDB does not accept.
using System.Text.RegularExpressions;

namespace SqlServerStandIn
{
    public static class TSql
    {
        private const RegexOptions Opt = RegexOptions.IgnoreCase | RegexOptions.Singleline;

        // declare @V int set @V=0 exec P 'T',@V output[, 1, ...] select ltrim(@V)
        private static readonly Regex Batch = new Regex(
            @"^\s*declare\s+@(\w+)\s+\w+\s+set\s+@\1\s*=\s*(\S+)\s+exec\s+(\w+)\s+(.*?)\s+(select\s.*?)\s*;?\s*$", Opt);
        private static readonly Regex Output = new Regex(@"\s+output\b", Opt);
        // exec P a,b  /  EXEC P
        private static readonly Regex Exec = new Regex(@"^\s*exec(?:ute)?\s+([\w.]+)\s*(.*?)\s*;?\s*$", Opt);
        // select top N ... (a single statement)
        private static readonly Regex Top = new Regex(@"^\s*select\s+top\s+(\d+)\s+(.*?)\s*;?\s*$", Opt);
        // 'text' literals, which the function rewrites leave alone
        private static readonly Regex Literal = new Regex(@"('(?:[^']|'')*')", Opt);
        // with (nolock): reads what other transactions have not committed yet
        private static readonly Regex NoLock = new Regex(@"\s*\bwith\s*\(\s*nolock\s*\)", Opt);
        internal const string DirtyRead = "set session tx_isolation='READ-UNCOMMITTED'; ";

        private static readonly (Regex, string)[] Functions =
        {
            (new Regex(@"\bisnull\s*\(", Opt), "ifnull("),
            (new Regex(@"\bgetdate\s*\(\s*\)", Opt), "now()"),
            (new Regex(@"\bnewid\s*\(\s*\)", Opt), "uuid()"),
            (new Regex(@"\bconvert\s*\(\s*varchar\s*\(\s*10\s*\)\s*,\s*(\w+(?:\s*\(\s*\))?)\s*,\s*120\s*\)", Opt),
                "date_format($1,'%Y-%m-%d')"),
            // T-SQL ends a number at a keyword ("41Where"); MariaDB reads that as one name
            (new Regex(@"(\d)(where)\b", Opt), "$1 $2"),
        };

        public static string Rewrite(string sql)
        {
            if (string.IsNullOrEmpty(sql)) return sql;
            Match m;
            if ((m = Batch.Match(sql)).Success)
                sql = $"set @{m.Groups[1].Value}={m.Groups[2].Value}; call {m.Groups[3].Value}({Output.Replace(m.Groups[4].Value, "")}); {m.Groups[5].Value}";
            else if ((m = Exec.Match(sql)).Success)
                sql = $"call {m.Groups[1].Value}({m.Groups[2].Value})";
            else if ((m = Top.Match(sql)).Success)
                sql = $"select {m.Groups[2].Value} limit {m.Groups[1].Value}";

            var parts = Literal.Split(sql); // odd indexes are the literals
            bool dirty = false;
            for (int i = 0; i < parts.Length; i += 2)
            {
                dirty |= NoLock.IsMatch(parts[i]);
                parts[i] = NoLock.Replace(parts[i], "");
                foreach (var (re, to) in Functions)
                    parts[i] = re.Replace(parts[i], to);
            }
            sql = string.Concat(parts);
            if (dirty)
                sql = DirtyRead + sql.TrimEnd().TrimEnd(';')
                    + "; set session tx_isolation=@@global.tx_isolation";
            return sql;
        }
    }
}

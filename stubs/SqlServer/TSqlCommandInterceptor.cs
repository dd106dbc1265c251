// Stands in for what SQL Server does with two T-SQL statements the program sends through
// Database.ExecuteSqlCommand; SQLite knows neither. Registered in App.config under
// entityFramework/interceptors.
using System.Data.Common;
using System.Data.Entity.Infrastructure.Interception;
using System.Text.RegularExpressions;

namespace Stubs.SqlServer
{
    /// <summary>
    /// Rewrites DBCC CHECKIDENT ('X', RESEED, n) and TRUNCATE TABLE [X] for SQLite's
    /// AUTOINCREMENT tables, whose next key is one past the table's row in sqlite_sequence.
    /// Other commands pass unchanged.
    /// </summary>
    public class TSqlCommandInterceptor : DbCommandInterceptor
    {
        private static readonly Regex reseed = new Regex(@"^\s*DBCC\s+CHECKIDENT\s*\(\s*'\[?(\w+)\]?'\s*,\s*RESEED\s*,\s*(-?\d+)\s*\)\s*;?\s*$", RegexOptions.IgnoreCase);
        private static readonly Regex truncate = new Regex(@"^\s*TRUNCATE\s+TABLE\s+\[?(\w+)\]?\s*;?\s*$", RegexOptions.IgnoreCase);

        public override void NonQueryExecuting(DbCommand command, DbCommandInterceptionContext<int> interceptionContext)
        {
            Match match = reseed.Match(command.CommandText);
            if (match.Success)
            {
                // As SQL Server: the next key is n + 1, or n itself for a table that has had no
                // row since it was created or truncated (no sqlite_sequence row yet).
                command.CommandText = "UPDATE sqlite_sequence SET seq = @seed WHERE name = @name; "
                    + "INSERT INTO sqlite_sequence (name, seq) SELECT @name, @seed - 1 WHERE NOT EXISTS (SELECT 1 FROM sqlite_sequence WHERE name = @name)";
                AddParameter(command, "@name", match.Groups[1].Value);
                AddParameter(command, "@seed", long.Parse(match.Groups[2].Value));
                return;
            }
            match = truncate.Match(command.CommandText);
            if (match.Success)
            {
                // Empty, and the next key is 1.
                command.CommandText = string.Format("DELETE FROM [{0}]; DELETE FROM sqlite_sequence WHERE name = @name", match.Groups[1].Value);
                AddParameter(command, "@name", match.Groups[1].Value);
            }
        }

        private static void AddParameter(DbCommand command, string name, object value)
        {
            DbParameter parameter = command.CreateParameter();
            parameter.ParameterName = name;
            parameter.Value = value;
            command.Parameters.Add(parameter);
        }
    }
}

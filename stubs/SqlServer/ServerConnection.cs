// Stands in for SQL Server Management Objects' Microsoft.SqlServer.Management.Common.ServerConnection
// (LocalDB can't be had here): ExecuteNonQuery runs the script on SQLite instead.
using System.Data.Common;
using System.Data.SQLite;

namespace Microsoft.SqlServer.Management.Common
{
    public class ServerConnection
    {
        /// <summary>The SQL Server connection is kept only to match the real constructor; it is never opened.</summary>
        public ServerConnection(DbConnection sqlConnection)
        {
        }

        /// <summary>
        /// Runs the script on an in-memory SQLite connection; the script attaches the database
        /// file it works on.
        /// </summary>
        public int ExecuteNonQuery(string sqlCommand)
        {
            using (SQLiteConnection connection = new SQLiteConnection("Data Source=:memory:"))
            {
                connection.Open();
                using (SQLiteCommand command = new SQLiteCommand(sqlCommand, connection))
                    return command.ExecuteNonQuery();
            }
        }
    }
}

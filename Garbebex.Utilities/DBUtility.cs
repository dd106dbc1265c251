/*
 * Runs a SQL script held in the project's resources against the LocalDB instance MSSQLLocalDB with
 * Windows integrated security. The user's roaming Application Data folder path is passed to
 * string.Format as the script's only argument, so a {0} in the script receives it. The whole
 * sequence is attempted once more in the catch block.
 */
using Garbebex.Utilities.Properties;
using Microsoft.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System;
namespace Garbebex.Utilities
{
    public static class DBUtility
    {
       
        /// <summary>
        /// This method creates the Database for the user.
        /// </summary>
        public static void CreateDB()
        {
            try
            {
                string connectionString = @"data source=(localdb)\MSSQLLocalDB;integrated security=True";
                string dbPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string script = string.Format(Resources.scriptSBRM, dbPath);
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    Server server = new Server(new ServerConnection(connection));
                    // The script runs through SMO's ServerConnection rather than a SqlCommand,
                    // which lets it contain GO batch separators.
                    server.ConnectionContext.ExecuteNonQuery(script);
                }
            }
            catch (Exception)
            {
                // The catch repeats exactly the same steps; if this second attempt throws, the
                // exception reaches the caller.
                string connectionString = @"data source=(localdb)\MSSQLLocalDB;integrated security=True";
                string dbPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                string script = string.Format(Resources.scriptSBRM, dbPath);
                using (SqlConnection connection = new SqlConnection(connectionString))
                {
                    Server server = new Server(new ServerConnection(connection));
                    server.ConnectionContext.ExecuteNonQuery(script);
                }
            }
        }

    }


}

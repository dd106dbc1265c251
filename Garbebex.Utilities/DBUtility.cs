using Garbebex.Utilities.Properties;
using Microsoft.Data.SqlClient;
using Microsoft.SqlServer.Management.Common;
using Microsoft.SqlServer.Management.Smo;
using System;
using System.Text;
namespace Garbebex.Utilities
{
    /// <summary>
    /// Builds the user's LocalDB database by running the bundled setup script against the
    /// MSSQLLocalDB instance with Windows authentication.
    /// </summary>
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
                StringBuilder sb = new StringBuilder(Resources.scriptSBRM);
                // The script is a composite format string: every {0} becomes the roaming
                // application data folder, so literal braces in the script must be doubled or
                // Format throws.
                string created_script = string.Format(sb.ToString(), dbPath);
                using (SqlConnection AA_connection = new SqlConnection(connectionString))
                {
                    Server AA_server = new Server(new ServerConnection(AA_connection));
                    AA_server.ConnectionContext.ExecuteNonQuery(created_script);
                }
            }
            catch (Exception)
            {
                string connectionString = @"data source=(localdb)\MSSQLLocalDB;integrated security=True";
                string dbPath = Environment.GetFolderPath(Environment.SpecialFolder.ApplicationData);
                StringBuilder sb = new StringBuilder(Resources.scriptSBRM);
                string Created_script = string.Format(sb.ToString(), dbPath);
                using (SqlConnection AA_connection = new SqlConnection(connectionString))
                {
                    Server AA_server = new Server(new ServerConnection(AA_connection));
                    AA_server.ConnectionContext.ExecuteNonQuery(Created_script);
                }
            }
        }

    }


}

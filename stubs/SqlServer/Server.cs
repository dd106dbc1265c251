// Stands in for SQL Server Management Objects' Microsoft.SqlServer.Management.Smo.Server: only the
// connection it is made with, through which DBUtility runs its script.
using Microsoft.SqlServer.Management.Common;

namespace Microsoft.SqlServer.Management.Smo
{
    public class Server
    {
        public Server(ServerConnection serverConnection)
        {
            ConnectionContext = serverConnection;
        }

        public ServerConnection ConnectionContext { get; private set; }
    }
}

using System.Collections.Generic;
using System.Data.SqlClient.Extensions;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;



namespace Microsoft.Data.SqlClient
{
    // Here rather than at the top, so SqlServer names SqlHelper.SqlServer and not the namespace Microsoft.SqlServer.
    using static System.Data.SqlClient.Extensions.SqlHelper;

    public class DatabasesEndpoint : Endpoint
    {
        /// <summary>
        /// Lists one row per database on the server, including system databases. Which rows are
        /// visible depends on the login's permissions.
        /// </summary>
        public IAsyncEnumerable<DatabaseJson> ListAsync([EnumeratorCancellation] CancellationToken Token = default) => SqlServer.ListAsync(ApiClient.ConnectionString, DatabaseJson.Parser, @"
                select * from sys.databases
            ", Token);
    }
}

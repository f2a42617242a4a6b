using System.Collections.Generic;
using System.Data.QueryParsers;
using System.Data.SqlClient.Extensions;
using System.Extensions;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;



using static System.Data.SqlClient.Extensions.SqlHelper;

namespace Microsoft.Data.SqlClient
{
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

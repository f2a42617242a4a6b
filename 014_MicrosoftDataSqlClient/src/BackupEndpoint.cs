using System.Collections.Generic;
using System.Data.QueryParsers;
using System.Data.SqlClient.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.Extensions;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;



using static System.Data.SqlClient.Extensions.SqlHelper;

namespace Microsoft.Data.SqlClient
{
    public class BackupEndpoint : Endpoint
    {
        public required string BakFile { get; init; }


        /// <summary>
        /// Reads headers only and restores nothing. There is one row per backup set, and a file
        /// written with NOINIT can hold several. The path is resolved on the server.
        /// </summary>
        public IAsyncEnumerable<BackupSet> ListBackupSets([EnumeratorCancellation] CancellationToken Token = default)
        {
            var Query = @"

    RESTORE HEADERONLY   
    FROM DISK = N'" + QuoteLiteral(BakFile) + @"'
    ; 

";

            var callback = new DataReaderParserFactory<BackupSet, DataReaderParserContext>(x => BackupSet.Parser(BakFile, x));
            return SqlServer.ListAsync(ApiClient.ConnectionString, callback, Query, Token);
            
        }
    }
}

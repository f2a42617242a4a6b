/*
 * Lists the backup sets stored in one backup file on the server. It runs RESTORE HEADERONLY
 * against BakFile and streams each result row through BackupSet.Parser, which gets the file path
 * along with each row.
 */
using System.Collections.Generic;
using System.Data.SqlClient.Extensions;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.CompilerServices;
using System.Text.Json;
using System.Threading;



namespace Microsoft.Data.SqlClient
{
    // Here rather than at the top, so SqlServer names SqlHelper.SqlServer and not the namespace Microsoft.SqlServer.
    using static System.Data.SqlClient.Extensions.SqlHelper;

    public class BackupEndpoint : Endpoint
    {
        public required string BakFile { get; init; }


        public IAsyncEnumerable<BackupSet> ListBackupSets([EnumeratorCancellation] CancellationToken Token = default)
        {
            // The path sits inside an N'...' literal, so QuoteLiteral doubles any single quote.
            // For example, O'Brien.bak becomes O''Brien.bak, which keeps the literal closed where
            // it should be.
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

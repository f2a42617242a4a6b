/*
 * Reads every row of the TimeTaken.Task table into ActivityTagTask records keyed by task code
 * string. ListAsync passes the query and Parser to LegacyParser.ListAsync and returns its
 * asynchronous sequence.
 */
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal record ActivityTagTask : ActivityTag<string>
{
    // -----------------------------------------------------------------------------------------------------------------
    #region ListAsync
    private static ActivityTagTask Parser(System.Data.DataReaderParserContext Context)
    {
        // TaskCode serves as both Id and ReferenceCode, all rows share the fixed set code
        // ACTIVITIES, and IsActive is derived from the Inactive column.
        return new ActivityTagTask
        {
            Id = Context.TryParseString(@"TaskCode", true),
            IsActive = Context.IsNotInactive(@"Inactive"),
            Set_ReferenceCode = @"ACTIVITIES",
            ReferenceCode = Context.TryParseString(@"TaskCode", true),
            Subject = Context.TryParseString(@"Description", true),
            Updated_At = Context.Last_Modified(@"LastAmendmentMade")
        };
    }

    public static IAsyncEnumerable<ActivityTagTask> ListAsync(string ConnectionString,
        Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // The alias Inactive = t.Inactive gives the column exactly the name Parser reads; there is
        // no ORDER BY, so row order is up to the database.
        var sql = @"
SELECT t.TaskCode, t.Description
     , Inactive = t.Inactive
     , t.LastAmendmentMade
FROM TimeTaken.Task AS t";

        return Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
    #endregion
}

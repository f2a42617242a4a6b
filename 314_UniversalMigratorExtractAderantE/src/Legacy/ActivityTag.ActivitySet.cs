/*
 * Reads the TimeSetup.ActivitySet table into ActivityTagActivitySet records with long keys.
 * ListAsync passes the query and Parser to LegacyParser.ListAsync and returns the resulting
 * asynchronous sequence of records.
 */
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal record ActivityTagActivitySet : ActivityTag<long>
{
    // -----------------------------------------------------------------------------------------------------------------
    #region ListAsync
    private static ActivityTagActivitySet Parser(System.Data.DataReaderParserContext Context)
    {
        // Every row is marked active because the query selects no status column; the set code
        // comes from SetType, and Subject goes through Description rather than a plain string
        // parse.
        return new ActivityTagActivitySet
        {
            Id = Context.TryParseLong(@"ActivitySetId"),
            IsActive = true,
            Set_ReferenceCode = Context.TryParseString(@"SetType", true),
            ReferenceCode = Context.TryParseString(@"Code", true),
            Subject = Context.Description(@"Description"),
            Updated_At = Context.Last_Modified(@"LastAmendmentMade")
        };
    }

    public static IAsyncEnumerable<ActivityTagActivitySet> ListAsync(string ConnectionString,
        Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Sorted by ActivitySetId, so records arrive in ascending key order; every selected column
        // is one Parser reads.
        var sql = @"
SELECT a.ActivitySetId, a.Code, a.SetType, a.Description, a.LastAmendmentMade
FROM TimeSetup.ActivitySet AS a
ORDER BY ActivitySetId";

        return Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
    #endregion
}

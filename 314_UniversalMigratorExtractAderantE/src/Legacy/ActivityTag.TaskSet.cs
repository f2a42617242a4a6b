/*
 * Reads the TimeSetup.TaskSetup table into ActivityTagTaskSet records with long keys. ListAsync
 * passes the query and Parser to LegacyParser.ListAsync and returns the resulting asynchronous
 * sequence.
 */
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal record ActivityTagTaskSet : ActivityTag<long>
{
    // -----------------------------------------------------------------------------------------------------------------
    #region ListAsync
    private static ActivityTagTaskSet Parser(System.Data.DataReaderParserContext Context)
    {
        // IsActive is fixed to true since no status column is read; SetType supplies the set code,
        // TaskCode the ReferenceCode, and Subject goes through Description.
        return new ActivityTagTaskSet
        {
            Id = Context.TryParseLong(@"TaskSetupId"),
            IsActive = true,
            Set_ReferenceCode = Context.TryParseString(@"SetType", true),
            ReferenceCode = Context.TryParseString(@"TaskCode", true),
            Subject = Context.Description(@"Description"),
            Updated_At = Context.Last_Modified(@"LastAmendmentMade")
        };
    }

    public static IAsyncEnumerable<ActivityTagTaskSet> ListAsync(string ConnectionString,
        Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Ordered by TaskSetupId so records come in ascending key order; the selected names must
        // match those Parser reads.
        var sql = @"
SELECT t.TaskSetupId, t.TaskCode, t.SetType, t.Description, t.LastAmendmentMade
FROM TimeSetup.TaskSetup AS t
ORDER BY TaskSetupId";

        return Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
    #endregion
}

/*
 * Reads the TimeSetup.CostSetup table into ActivityTagCost records with long keys. ListAsync
 * passes the query and Parser to LegacyParser.ListAsync and returns the resulting asynchronous
 * sequence.
 */
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal record ActivityTagCost : ActivityTag<long>
{
    // -----------------------------------------------------------------------------------------------------------------
    #region ListAsync
    private static ActivityTagCost Parser(System.Data.DataReaderParserContext Context)
    {
        // IsActive is fixed to true since the query has no status column; SetType supplies the set
        // code and Description goes through Description, not TryParseString.
        return new ActivityTagCost
        {
            Id = Context.TryParseLong(@"CostSetupId"),
            IsActive = true,
            Set_ReferenceCode = Context.TryParseString(@"SetType", true),
            ReferenceCode = Context.TryParseString(@"Code", true),
            Subject = Context.Description(@"Description"),
            Updated_At = Context.Last_Modified(@"LastAmendmentMade")
        };
    }

    public static IAsyncEnumerable<ActivityTagCost> ListAsync(string ConnectionString,
        Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Ordered by CostSetupId so records come in ascending key order; column names must match
        // those Parser reads.
        var sql = @"
SELECT c.CostSetupId, c.Code, c.SetType, c.Description, c.LastAmendmentMade
FROM TimeSetup.CostSetup AS c
ORDER BY CostSetupId";

        return Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
    #endregion
}

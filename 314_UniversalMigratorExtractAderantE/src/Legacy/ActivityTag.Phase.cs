/*
 * Reads the TimeSetup.PhaseSetup table into ActivityTagPhase records with long keys. ListAsync
 * passes the single-line query and Parser to LegacyParser.ListAsync and returns its asynchronous
 * sequence.
 */
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.AderantExpert.Legacy;

internal record ActivityTagPhase : ActivityTag<long>
{
    // -----------------------------------------------------------------------------------------------------------------
    #region ListAsync
    private static ActivityTagPhase Parser(System.Data.DataReaderParserContext Context)
    {
        // ReferenceCode comes from PhaseCode here, not a Code column; IsActive is fixed to true
        // because no status column is selected, and SetType gives the set code.
        return new ActivityTagPhase
        {
            Id = Context.TryParseLong(@"PhaseSetupId"),
            IsActive = true,
            Set_ReferenceCode = Context.TryParseString(@"SetType", true),
            ReferenceCode = Context.TryParseString(@"PhaseCode", true),
            Subject = Context.Description(@"Description"),
            Updated_At = Context.Last_Modified(@"LastAmendmentMade")
        };
    }

    public static IAsyncEnumerable<ActivityTagPhase> ListAsync(string ConnectionString,
        Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Ordered by PhaseSetupId, so records arrive in ascending key order.
        var sql = @"SELECT p.PhaseSetupId, p.PhaseCode, p.SetType, p.Description, p.LastAmendmentMade FROM TimeSetup.PhaseSetup AS p ORDER BY PhaseSetupId";

        return Storage.Legacy.LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
    #endregion
}

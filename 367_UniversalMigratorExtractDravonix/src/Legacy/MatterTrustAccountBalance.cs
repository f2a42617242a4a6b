/*
 * Reads one decimal trust balance per row into MatterTrustAccountBalance records. They are
 * streamed through LegacyParser.ListAsync with the SelectMatterTrustAccountBalances query and the
 * private Parser.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dravonix.Legacy;

internal record MatterTrustAccountBalance : LegacyRecord<long>
{
    public required long? MatterId { get; init; }
    public required decimal Balance { get; init; }

    /// <summary>
    /// Id is read with Oid from the MatterId column, while MatterId comes from CaseOid on the
    /// CaseId column. Balance is the only non-key value.
    /// </summary>
    private static MatterTrustAccountBalance Parser(DataReaderParserContext Context)
    {
        return new MatterTrustAccountBalance
        {
            Id = Context.Oid(Strings.MatterId),
            MatterId = Context.CaseOid(Strings.CaseId),
            Balance = Context.TryParseDecimal(Strings.Balance)
        };
    }

    public static IAsyncEnumerable<MatterTrustAccountBalance> ListAsync(string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default)
    {
        string query = Strings.SelectMatterTrustAccountBalances;
        return LegacyParser.ListAsync<MatterTrustAccountBalance>(ConnectionString, ConnectionType, Parser, query, Token);
    }

    /// <summary>
    /// Shows only the balance after the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Balance);
    }
}

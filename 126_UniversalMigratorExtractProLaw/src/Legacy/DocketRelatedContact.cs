/*
 * Reads docket_contact rows into DocketRelatedContact records through LegacyParser.ListAsync. Each
 * record pairs one docket id with one contact id, so a docket linked to several contacts appears
 * in several records.
 */
namespace UniversalMigrator.Extract.ProLaw.Legacy;

using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record DocketRelatedContact : LegacyRecord<string>
{
    public required string? DocketId { get; init; }
    public required string? ContactId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(this.ContactId, @"Contact");

    /// <summary>
    /// dac_id becomes Id under the null-forgiving operator. dkt_id and con_id stay nullable and are
    /// not checked here.
    /// </summary>
    private static DocketRelatedContact Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseString("dac_id")!,
            DocketId = Context.TryParseString("dkt_id"),
            ContactId = Context.TryParseString("con_id"),
        };

    public static IAsyncEnumerable<DocketRelatedContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string command = @"
SELECT dac_id,
       dkt_id,
       con_id
FROM   docket_contact";
        return LegacyParser.ListAsync<DocketRelatedContact>(ConnectionString, ConnectionType, Parser, command, Token);
    }
}

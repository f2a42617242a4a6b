/*
 * Reads docket_matter rows into DocketRelatedMatter records through LegacyParser.ListAsync. Each
 * record links one docket id to one matter id, so a docket tied to several matters yields one
 * record per link.
 */
namespace UniversalMigrator.Extract.ProLaw.Legacy;

using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record DocketRelatedMatter : LegacyRecord<string>
{
    public required string? DocketId { get; init; }
    public required string? MatterId { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.AddExpression(this.MatterId, @"Matter");

    /// <summary>
    /// dkm_id becomes Id under the null-forgiving operator. The matter id comes from the uoa_id
    /// column, and neither end of the link is checked for null here.
    /// </summary>
    private static DocketRelatedMatter Parser(DataReaderParserContext Context)
        => new()
        {
            Id = Context.TryParseString("dkm_id")!,
            DocketId = Context.TryParseString("dkt_id"),
            MatterId = Context.TryParseString("uoa_id"),
        };

    public static IAsyncEnumerable<DocketRelatedMatter> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string command = @"
SELECT dkm_id,
       dkt_id,
       uoa_id
FROM   docket_matter";
        return LegacyParser.ListAsync<DocketRelatedMatter>(ConnectionString, ConnectionType, Parser, command, Token);
    }
}

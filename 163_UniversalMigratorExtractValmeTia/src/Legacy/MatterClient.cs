/*
 * Reads the MatterChildDetails rows whose DimId is 3 as MatterClient records, each linking a
 * contact to a matter. The query and the private Parser are passed to LegacyParser.ListAsync.
 */
namespace UniversalMigrator.Extract.ValmeTia.Legacy;

using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record MatterClient : LegacyRecord<string>
{
    public required string ContactId { get; init; }
    public required string MatterId { get; init; }

    /// <summary>
    /// Adds both linked ids after the base display, labelled Contact and Matter.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(ContactId, "Contact")
            .Data.AddExpression(MatterId, "Matter");
    }

    private static MatterClient Parser(DataReaderParserContext Context)
    {
        // Id comes from ValueId and ContactId from ConnectedValue. These names must match the
        // query's SELECT list.
        return new MatterClient
        {
            Id = Context.TryParseString("ValueId"),
            ContactId = Context.TryParseString("ConnectedValue"),
            MatterId = Context.TryParseString("MatterId")
        };
    }

    public static IAsyncEnumerable<MatterClient> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Only DimId 3 rows are read. MatterParticipatingContact reads the same table with DimId
        // 6.
        var sql = """
SELECT
    ValueId,
    ConnectedValue,
    MatterId
FROM
    MatterChildDetails
WHERE
    (DimId = 3)
""";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}

/*
 * Reads the MatterLookup table and pairs each string Matter_ID, used as the record's Id, with its
 * numeric Fixed_MatterLookup_Id. ListAsync gives the query and Parser to LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Omega.Legacy;

internal record MatterLookup: LegacyRecord<string>
{
    public required long Fixed_MatterLookup_Id { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(Fixed_MatterLookup_Id);

    private static MatterLookup Parser(DataReaderParserContext Context) =>
        new MatterLookup
        {
            Id = Context.TryParseString("Matter_ID", true),
    			Fixed_MatterLookup_Id = Context.TryParseLong("Fixed_MatterLookup_Id"),
        };

    /// <summary>
    /// Because the query uses SELECT *, Parser works only while the table still has the Matter_ID
    /// and Fixed_MatterLookup_Id columns. Rows arrive sorted by IdCol.
    /// </summary>
    public static IAsyncEnumerable<MatterLookup> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => 
            LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, $$"""
                SELECT
                    *
                FROM MatterLookup
                ORDER BY {{IdCol}}
                """, Token);
}

/*
 * Reads the relationship type lookup. Each row gives a type's reference code and subject and is
 * keyed by RelationShipTypeId. MatterParticipatingContact joins the same table on that id to get
 * its ReferenceCode.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Omega.Legacy;

internal record MatterRelationshipType: LegacyRecord<long>
{
    /// <summary>
    /// Read from the same column as Id, so both hold the same value.
    /// </summary>
    public required long RelationShipTypeId { get; init; }
    public required string ReferenceCode { get; init; }
    public required string Subject { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ReferenceCode, Subject);

    private static MatterRelationshipType Parser(DataReaderParserContext Context) =>
        new MatterRelationshipType
        {
            Id = Context.TryParseLong("RelationShipTypeId"),
    			RelationShipTypeId = Context.TryParseLong("RelationShipTypeId"),
            ReferenceCode = Context.TryParseString("ReferenceCode", true),
            Subject = Context.TryParseString("Subject", true),
        };

    /// <summary>
    /// SELECT * ties Parser to the RelationShipTypeId, ReferenceCode and Subject column names. Rows
    /// arrive sorted by IdCol.
    /// </summary>
    public static IAsyncEnumerable<MatterRelationshipType> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) => 
            LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, $$"""
                SELECT
                    *
                FROM Relationship_type_lookup
                ORDER BY {{IdCol}}
                """, Token);
}

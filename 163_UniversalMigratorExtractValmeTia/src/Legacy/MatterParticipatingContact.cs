/*
 * Reads the MatterChildDetails rows whose DimId is 6 as MatterParticipatingContact records, each
 * linking a contact to a matter together with a relationship type id. The query and the private
 * Parser are passed to LegacyParser.ListAsync, whose async stream is returned as is.
 */
namespace UniversalMigrator.Extract.ValmeTia.Legacy;

using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

internal record MatterParticipatingContact : LegacyRecord<string>
{
    public required string ContactId { get; init; }
    public required string MatterId { get; init; }
    /// <summary>
    /// Filled from the RelationshipTypeID column, whose spelling differs from the property's.
    /// </summary>
    public required string RelationShipTypeId { get; init; }

    /// <summary>
    /// The relationship type is left out of the display, and only the contact and matter ids are
    /// added.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.AddExpression(ContactId, "Contact")
            .Data.AddExpression(MatterId, "Matter");
    }

    private static MatterParticipatingContact Parser(DataReaderParserContext Context)
    {
        // Id, ContactId and MatterId use the same columns as MatterClient. The relationship type
        // is the only extra column.
        return new MatterParticipatingContact
        {
            Id = Context.TryParseString("ValueId"),
            ContactId = Context.TryParseString("ConnectedValue"),
            MatterId = Context.TryParseString("MatterId"),
            RelationShipTypeId = Context.TryParseString("RelationshipTypeID")
        };
    }

    public static IAsyncEnumerable<MatterParticipatingContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        // Filters on DimId 6, while MatterClient reads the DimId 3 rows of the same table.
        var sql = """
SELECT
    ValueId,
    ConnectedValue,
    MatterId,
    RelationshipTypeID
FROM
    MatterChildDetails
WHERE
    (DimId = 6)
""";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
    }
}

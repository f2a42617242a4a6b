/*
 * Lists the contacts that take part in each matter, along with the reference code of each one's
 * relationship type. The query joins Matter_Participating_contact to Relationship_type_lookup, the
 * table MatterRelationshipType reads. It also renames columns to the names Parser reads, so the
 * alias list and Parser must change together.
 */
using System.Collections.Generic;
using System.Data.Common;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Omega.Legacy;

internal record MatterParticipatingContact: LegacyRecord<long>
{
    /// <summary>
    /// Nullable, unlike the other ids; the parsed value passes through ZeroIsNull.
    /// </summary>
    public required long? ContactId { get; init; }
    public required long RelationshipId { get; init; }
    public required long FixedMatterId { get; init; }
    /// <summary>
    /// Holds the same Matter_Id as FixedMatterId, but the query converts it to varchar(50) and it
    /// is read as text.
    /// </summary>
    public required string DataLink { get; init; }
    /// <summary>
    /// The LEFT JOIN keeps a participant whose RelationShip_Id has no lookup row, so for that
    /// participant this column is NULL in the result.
    /// </summary>
    public required string ReferenceCode { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => 
        base.GetDebuggerDisplayBuilder(Builder)
            .Postfix.AddExpression(ContactId).Postfix.AddExpression(RelationshipId).Postfix.AddExpression(FixedMatterId)
            .Data.Add(ReferenceCode);

    private static MatterParticipatingContact Parser(DataReaderParserContext Context) =>
        new MatterParticipatingContact
        {
            Id = Context.Id("MP_Id"),
            ContactId = Context.TryParseLong("Contact_id").ZeroIsNull(),
            RelationshipId = Context.TryParseLong("Relationship_Id"),
            FixedMatterId = Context.TryParseLong("Fixed_Matter_Id"),
            DataLink = Context.TryParseString("Data_Link", true),
            ReferenceCode = Context.TryParseString("ReferenceCode", true),
        };

    public static IAsyncEnumerable<MatterParticipatingContact> ListAsync(
        string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
            LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, $"""
                 SELECT
                     P.Id as MP_Id,
                     P.Contact_Id,
                     P.RelationShip_Id,
                     P.Matter_Id as Fixed_Matter_Id,
                     convert(varchar(50),P.Matter_Id) as Data_Link, RelationshipTypeLU.ReferenceCode 
                 FROM Matter_Participating_contact P LEFT JOIN Relationship_type_lookup RelationshipTypeLU ON P.RelationShip_Id=RelationshipTypeLU.RelationShipTypeId
                 ORDER BY {IdCol}
                 """, Token);
}

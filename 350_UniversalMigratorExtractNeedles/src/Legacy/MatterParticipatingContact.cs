/*
 * Reads the PMIRelship table into MatterParticipatingContact records that link a contact to a
 * matter with two relationship codes and a client flag. ListAsync passes its query and the private
 * Parser to LegacyParser.ListAsync, which yields one record per row. Rows are ordered by
 * FileItemFileID and then by RelshipCode1.
 */
#pragma warning disable IDE0005
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Enums;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Needles.Legacy;

/// <summary>
/// The Id adds MatterId to the contact's (ItemId, LocationId) pair, so a contact linked to several
/// matters still gets a distinct Id for each matter.
/// </summary>
internal record MatterParticipatingContact : LegacyRecord<(long ItemId, long LocationId, long MatterId)>
{
    public required (long ItemId, long LocationId) ContactId { get; init; }
    public required long MatterId { get; init; }
    public required string? Role { get; init; }
    public required string? RelationshipType { get; init; }
    public required bool IsClient { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
            .Type.Add(RelationshipType)
            .Data.Add(Role)
            .Status.AddFlag(IsClient, "Client");
    }

    private static MatterParticipatingContact Parser(DataReaderParserContext Context)
    {
        long ItemId = Context.TryParseLong(Ns.ItemId);
        // The location half of the contact key comes from the EntityLocaltionID column, not from a
        // LocationID column.
        long LocationId = Context.TryParseLong(Ns.EntityLocaltionId);
        long MatterId = Context.TryParseLong(Ns.FileItemFileId);

        return new()
        {
            Id = (ItemId, LocationId, MatterId),

            ContactId = (ItemId, LocationId),
            MatterId = MatterId,
            Role = Context.TryParseString(Ns.RelshipCode1),
            RelationshipType = Context.TryParseString(Ns.RelshipCode2),
            IsClient = Context.TryParseBoolYN(Ns.IsClient)
        };
    }

    public static IAsyncEnumerable<MatterParticipatingContact> ListAsync
    (
        string ConnectionString,
        DatabaseConnectionType ConnectionType,
        CancellationToken Token = default
    )
    {
        // ClientFlag is aliased to IsClient and read with TryParseBoolYN, RelshipCode1 becomes
        // Role and RelshipCode2 becomes RelationshipType.
        const string SqlQuery = """
            SELECT
                EntityLocaltionID,
                ItemID,

                -- FK's
                FileItemFileID,

                -- Contact
                RelshipCode1,
                RelshipCode2,
                ClientFlag AS IsClient

            -- Needles does not keep a History of these, no exporter required
            FROM PMIRelship

            ORDER BY FileItemFileID ASC, RelshipCode1 ASC -- As Matter Id's are stored as String, order as numbers
            """;

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlQuery, Token);
    }
}

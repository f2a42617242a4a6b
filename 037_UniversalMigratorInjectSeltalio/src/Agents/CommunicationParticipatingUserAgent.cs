/*
 * Creates one email-message relation per communication participant that is a user. It looks up the
 * stored ids of the communication and the user, maps the participant's role to a relation-type
 * picklist value, and upserts the relation through an API client. If the role-specific upsert
 * throws or returns null, it tries once more with the other-address type.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.Seltalio.Agents;
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;
using ApiClient = UniversalMigrator.Connectivity.Seltalio.ApiClient;

namespace UniversalMigrator.Inject.Seltalio.Agents;

internal class CommunicationParticipatingUserAgent : Agent<CommunicationParticipatingEntityPacket, EmailMessageRelationJson, Include_CommunicationParticipatingUser>
{
    public required Map_Id_To_Result<CommunicationPacket, string> Communications { protected get; init; }

    public required Map_Id_To_Result<UserPacket, string> Users { protected get; init; }

    public required EmailRelationTypePicklistCache Roles { protected get; init; }

    protected override async Task<EmailMessageRelationJson> InjectItemAsync(Frame<CommunicationParticipatingEntityPacket> Input, ConcurrentInjectorAgent9Context Context)
    {
        EmailMessageRelationJson? Ret = null;

        // With no API client available, no request is made and null is returned.
        ApiClient? ApiClient = ApiClients.BestOrAny(Input);
        if (ApiClient != null)
        {
            string? EmailMessageId = StorageAccess.GetOrThrow(Input, Communications, c => c.Final.Communication.Id, c => c.Final.Communication.Id);
            string? RelationId = StorageAccess.GetOrThrow(Input, Users, c => c.Final.Participant.Id, c => c.Final.Participant.Id);
            // OnBehalfOf shares the From type, and unlisted roles fall back to the other-address
            // type. Each value is null when its picklist item is missing.
            string? RelationType = Input.Final.Role switch
            {
                CommunicationParticipatingPacketRole.OnBehalfOf => Roles.Item_FromAddress?.Value,
                CommunicationParticipatingPacketRole.From => Roles.Item_FromAddress?.Value,
                CommunicationParticipatingPacketRole.To => Roles.Item_ToAddress?.Value,
                CommunicationParticipatingPacketRole.CC => Roles.Item_CcAddress?.Value,
                CommunicationParticipatingPacketRole.BCC => Roles.Item_BccAddress?.Value,
                _ => Roles.Item_OtherAddress?.Value,
            };

            // The second attempt differs only in its relation type, which acts as a fallback when
            // the role-specific type is rejected.
            List<EmailMessageRelationCommand> Attempts =
            [
                new () { EmailMessageId = EmailMessageId, RelationId = RelationId, RelationType = RelationType },
                new () { EmailMessageId = EmailMessageId, RelationId = RelationId, RelationType = Roles.Item_OtherAddress?.Value }, // Wherever something doesn't fit, this thing happens.
            ];

            foreach ((int index, EmailMessageRelationCommand? Attempt) in Attempts.WithIndexes())
            {
                // Exceptions from every attempt but the last are swallowed and the last is
                // rethrown. With two attempts, a failure at index 0 moves on to index 1, and a
                // failure at index 1 propagates.
                try { Ret = await ApiClient.EmailMessageRelation.UpsertDynamicAsync(Input.Result.Id, Attempt).DefaultAwait(); } catch (Exception Ex) { Ex.Ignore(); if (index + 1 == Attempts.Count) { throw; } }
                // A null result without an exception also moves on to the next attempt.
                if (Ret != null) break;
            }
        }

        return Ret!;
    }

    /// <summary>
    /// Keeps only participants of the user-packet type, matching the Users map lookup above.
    /// </summary>
    protected override IQueryable<Frame<CommunicationParticipatingEntityPacket>> ActionPlanBuilder_ApplyFilter(IQueryable<Frame<CommunicationParticipatingEntityPacket>> DbSet)
    {
        return base.ActionPlanBuilder_ApplyFilter(DbSet)
            .Where(c => c.Final.Participant.Type == MigrationDbContextTables.UserPacket
            );
    }
}

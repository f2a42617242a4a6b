/*
 * Turns each email-message relation record from the cached query into communication-participant
 * packets. It resolves the relation's parent table, parses the role and yields zero, one or two
 * packets. An entity packet links the message to the resolved parent when the contact or user
 * include accepts that parent type. An email-address packet carries the raw relation address.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal class CommunicationParticipantAgent
    : Agent<EmailMessageRelationJson, Include_Any>
{
    public required Include_CommunicationParticipatingEmailAddress
        Include_CommunicationParticipatingEmailAddress { protected get; init; }

    public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact
        { protected get; init; }

    public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser
        { protected get; init; }

    /// <summary>
    /// Sole source of input records, handed out as-is by GetItemsAsync.
    /// </summary>
    public required EmailMessageRelationApiQuery Cache { protected get; init; }

    /// <summary>
    /// Maps a relation id to its parent row's id and table type.
    /// </summary>
    public required TableNameResolver TableNames { protected get; init; }

    protected override
        async IAsyncEnumerable<object> ConvertItemAsync(
            EmailMessageRelationJson Input,
            QueryExtractorInputContext InputContext,
            ApiClient ApiClient)
    {
        // A record without Id or EmailMessageId throws, so no packet is built without its key or
        // its message link.
        var id = Input.Id ?? throw new InvalidOperationException();
        var emailMessageId = Input.EmailMessageId ?? throw new InvalidOperationException();
        // Status and serialized content are computed once and shared by both packets.
        var PacketStatus = GetPacketStatus(Input);
        var content = Serialize(Input);

        // The parent is looked up from RelationId alone and deconstructed into id and table type.
        var parentTable = TableNames.GetParent([Input.RelationId]);
        var (parentId, parentType) = parentTable;

        var isContact = parentType == MigrationDbContextTables.ContactPacket;
        var isUser = parentType == MigrationDbContextTables.UserPacket;

        // The address only counts when the parent is neither a contact nor a user, so a contact
        // relation that also carries an address yields no address packet.
        var isEmailAddress = Input.RelationAddress.IsNotBlank() && !isContact && !isUser;

        // One parsed role is shared by both packets.
        var role = CommunicationParticipatingPacketRoles.Parse(Input.RelationType);

        // Either include may accept the parent type, and the packet keeps that type so the
        // participant can point at a contact or a user row.
        if (
            Include_CommunicationParticipatingContact.Includes_Child(parentType)
            || Include_CommunicationParticipatingUser.Includes_Child(parentType)
        )
        {
            var created =
                new Frame<CommunicationParticipatingEntityPacket>
                {
                    Original =
                    {
                        Status = PacketStatus,
                        Id = id,
                        Role = role,
                        Communication =
                        {
                            Id = emailMessageId
                        },
                        Participant =
                        {
                            Type = parentType,
                            Id = parentId,
                        }
                    },
                    Source =
                    {
                        Content = content
                    }
                }
                .WithMeta(Input)
                .Create();

            yield return created;
        }

        // The address packet also needs its own include to be enabled.
        if (Include_CommunicationParticipatingEmailAddress.IsEnabled(default) && isEmailAddress)
        {
            var created =
                new Frame<CommunicationParticipatingEmailAddressPacket>
                {
                    Original =
                    {
                        Status = PacketStatus,
                        Id = id,
                        Role = role,
                        Communication =
                        {
                            Id = emailMessageId
                        },
                        Participant =
                        {
                            Email = (Input.RelationAddress).Coalesce()
                        }
                    },
                    Source =
                    {
                        Content = content
                    }
                }
                .WithMeta(Input)
                .Create();

            yield return created;
        }
    }

    /// <summary>
    /// Items stream straight from Cache; the token is not passed on.
    /// </summary>
    protected override IAsyncEnumerable<EmailMessageRelationJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}

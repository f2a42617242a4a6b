/*
 * Turns client-portal conversations into communication packets. For each portal group it pages
 * through all of the portal's messages and builds a list of the group's participants with
 * duplicates removed. For each message it then yields a chat communication packet, one
 * participation packet per participant, a related-matter packet and a related document-file
 * packet, each only when its include switch allows it. GetId maps a participant or sender to an id
 * and table pair. GetItemsAsync reads portals from the synchronizer's cache when that synchronizer
 * has an API client.
 */
using UniversalMigrator.Common.Clio.Agents;
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Http.Operations;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class ClientPortalCommunicationAgent : Agent<ClientPortalJson, Include_Any>
{
    public required ClientPortalSynchronizer ClientPortals { protected get; init; }
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
    public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
    public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }
    /// <summary>
    /// The id is formatted by interpolation, so a null Input gives "". Users map to the user table,
    /// and companies, contacts and persons map to the contact table. Any other type, or null, gives
    /// ("", ""). For example, a Person with id 42 gives ("42", ContactPacket).
    /// </summary>
    private (string, string) GetId(PolymorphicObjectJson? Input) => $"{Input?.Id()}" switch
    {
        string x when Input is
        {
            Type: PolymorphicObjectType.User
        } => (x, MigrationDbContextTables.UserPacket),

        string x when Input is
        {
            Type: PolymorphicObjectType.Company or
                  PolymorphicObjectType.Contact or
                  PolymorphicObjectType.Person
        } => (x, MigrationDbContextTables.ContactPacket),

        _ => ("", "")
    };
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ClientPortalJson Group, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
    {
        // This conversation id is shared by every chat packet made from this group.
        string? Ιd = GetClientPortalId(Group.Id);
        // When the group has no matter, interpolation gives an empty string, not null.
        string? RelatedMatter = $"{Group.Matter?.Id}";
        // All messages are paged in and held in a list before any packet is yielded for this
        // group.
        List<ClientPortalMessageJson> Messages = await ApiClient.ClientPortalMessages(Group.Id)
                                                                .PageSearch.AsPages()
                                                                .EnumerateItemsAsync()
                                                                .ToListAsync(cancellationToken: default)
                                                                .DefaultAwait();

        List<(string Id, string Type)> Participants = [];

        // EmptyIfNull lets a missing participant list produce no participants instead of failing.
        foreach (PolymorphicObjectJson? Item in Group.Participants.EmptyIfNull().Select(x => x.Participant))
        {
            if (Item is not null)
            {
                (string Id, string Type) = GetId(Item);
                Participants.Add(new(Id, Type));
            }
        }

        // Tuples compare by value, so a participant listed twice keeps one entry. Unmapped types
        // all become ("", "") and also collapse into one entry.
        Participants = [.. Participants.Distinct()];

        foreach (ClientPortalMessageJson Item in Messages)
        {
            string? Ιd_of_Message = GetClientPortalMessageId(Item.Id);
            (string Id, string Type) = GetId(Item.Sender);
            string? SenderId = Id;
            string? SenderType = Type;

            if (Include_Communication.IsEnabled())
            {
                yield return new Frame<CommunicationPacket>
                {
                    Original =
                    {
                        Id = Ιd_of_Message,
                        Kind = CommunicationPacketKind.Chat,
                        Body =
                        {
                            Text = Item.Body ?? ""
                        },
                        ConversationId = Ιd,
                        Created =
                        {
                            At = Item.Created_At,
                            By = SenderId.From(SenderType)
                        },
                        Updated =
                        {
                            At = Item.Updated_At
                        },
                    },
                    Source =
                    {
                        Content = Serialize(Item),
                    }
                }.Create();
            }

            // Participation packets are produced again for every message. Three messages with two
            // participants give up to six packets.
            foreach ((string Id, string Type) x in Participants)
            {
                CommunicationParticipatingPacketRole Role = CommunicationParticipatingPacketRole.Unknown;

                // The role is From only when both the id and the table match the sender; every
                // other participant stays Unknown.
                if (x.Id == SenderId &&
                    x.Type == SenderType)
                {
                    Role = CommunicationParticipatingPacketRole.From;
                }

                // The table name serves as the child key, so a participant is emitted when either
                // the user or the contact include accepts its table.
                if (Include_CommunicationParticipatingUser.Includes_Child(x.Type) ||
                    Include_CommunicationParticipatingContact.Includes_Child(x.Type))
                {
                    yield return new Frame<CommunicationParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Ιd_of_Message, $"{Role}", x.Type, x.Id),
                            Role = Role,

                            Communication =
                            {
                                Id = Ιd_of_Message,
                            },
                            Participant =
                            {
                                Type = x.Type,
                                Id = x.Id
                            }
                        }
                    }.Create();
                }
            }

            if (Include_CommunicationRelatedMatter.IsEnabled())
            {
                // At most one related-matter packet per message, keyed by the message id; the
                // group's matter is linked to every message.
                yield return new Frame<CommunicationRelatedEntityPacket>
                {
                    Original =
                    {
                        Id = Ιd_of_Message,
                        Communication =
                        {
                            Id = Ιd_of_Message,
                        },
                        RelatedTo = RelatedMatter.From(MigrationDbContextTables.MatterPacket)
                    }
                }.CreateIfValid();
            }

            if (Include_CommunicationRelatedDocumentFile.IsEnabled())
            {
                // Only resources whose type equals StoredFile, ignoring case, supply a document
                // id; every other resource gives an empty id.
                string ResourceId
                    = string.Equals(Item.Resource_Type, "StoredFile", StringComparison.OrdinalIgnoreCase)
                    ? $"{Item.Resource_Id}"
                    : "";

                yield return new Frame<CommunicationRelatedDocumentFilePacket>
                {
                    Original =
                    {
                        Id = Ιd_of_Message,

                        Communication =
                        {
                            Id = Ιd_of_Message,
                            Kind = CommunicationPacketKind.Email,
                        },

                        DocumentFile =
                        {
                            Id = ResourceId,
                            Kind = CommunicationRelatedDocumentFilePacketKind.Attachment
                        }
                    }
                }.CreateIfValid();
            }
        }
    }
    /// <summary>
    /// Starts from the base item source and replaces it with the cached client portals whenever the
    /// synchronizer exposes an API client.
    /// </summary>
    protected override IAsyncEnumerable<ClientPortalJson> GetItemsAsync(CancellationToken Token)
    {
        var Items = base.GetItemsAsync(Token);
        CachedApiClient? ApiClient = ClientPortals.ApiClient;

        if (ApiClient is not null)
        {
            Items = ApiClient.ClientPortals.Cache.WhereEnumerableAsync();
        }

        return Items;
    }
}

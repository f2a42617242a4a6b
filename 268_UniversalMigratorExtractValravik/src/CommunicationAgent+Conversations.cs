/*
 * Turns each conversation into migration frames. ConvertItemAsync takes one conversation, lists
 * its text messages through the default API client and, for each message, yields up to four
 * packets in a fixed order: the communication, its related matter, a staff participant and a
 * contact participant. Each packet kind is emitted only when its include setting is enabled.
 * GetItemsAsync supplies the conversations directly from the Cache query.
 */
using System.Text.Json.Extensions;

using HtmlAgilityPack;
using HtmlAgilityPack.Extensions;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Valravik;
using UniversalMigrator.Common.Valravik.Caching;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Valravik.Agents;

internal class
CommunicationAgent_Conversations : Agent<ConversationListJson, Include_Any>
{
    /// <summary>
    /// Each include setting below gates exactly one kind of packet yielded per message; the user
    /// and contact settings are checked inside the participant loop.
    /// </summary>
    public required Include_Communication                      Include_Communication                  { protected get; init; }
    public required Include_CommunicationParticipatingUser      Include_CommunicationParticipatingUser { protected get; init; }
    public required Include_CommunicationParticipatingContact   Include_CommunicationParticipatingContact { protected get; init; }
    public required Include_CommunicationRelatedMatter          Include_CommunicationRelatedMatter     { protected get; init; }
    /// <summary>
    /// Returned as-is by GetItemsAsync, so it is the only source of conversations.
    /// </summary>
    public required ConversationListApiQuery                    Cache                                  { protected get; init; }


    protected override async IAsyncEnumerable<object>
    ConvertItemAsync(ConversationListJson Group, QueryExtractorInputContext InputContext)
    {
        // A conversation without an Id still gets processed, using the fallback value as its id.
        string group_id = Group.Id ?? s.c.lo();

        var client = ApiClients.DefaultClient;
        // If there is no default client or it returns no endpoint for this id, the conversation
        // yields nothing.
        if (client is { } &&
            client.TextMessages(group_id) is { } endpoint) {
            var items = endpoint.ListAsync().DefaultAwait();

            await foreach (var item in items) {
                // The message body is split into an HTML and a plain-text form according to the
                // item's IsPlainText flag.
                var (html, text) = GetText(item.Text, item.IsPlainText);
                string item_id = item.Id;

                // The raw item is serialized into Source.Content so the original payload travels
                // with the packet.
                if (this.Include_Communication.IsEnabled()) {
                    yield return FrameExtensions
                        .Create<CommunicationPacket>(new Frame<CommunicationPacket>() {
                            Original = {
                                Id        = item_id,
                                Kind      = CommunicationPacketKind.TextMessage,

                                Subject   = item.Subject.Coalesce(),

                                Body = {
                                    Html = html,
                                    Text = text,
                                },

                                ConversationId = group_id,

                                Date = {
                                    From     = item.EntryDateUtc,
                                },

                                Created  = {
                                    At = item.DateCreatedUtc,
                                    By = PolymorphicIds
                                        .FromUser(item.StaffCreated?.Id ?? s.c.lo()),
                                },

                                Updated  = {
                                    At = item.DateModifiedUtc,
                                    By = PolymorphicIds
                                        .FromUser(item.StaffModified?.Id ?? s.c.lo()),
                                },
                            },
                            Source = {
                                Content = Serialize(item),
                            },
                        });
                }

                // Unlike the communication packet, this one goes through CreateIfValid, and a
                // message without a case falls back to the default id.
                if (this.Include_CommunicationRelatedMatter.IsEnabled()) {
                    string case_id = item.Case?.Id ?? s.c.lo();

                    // The related id is qualified with the matter table, so RelatedTo names a
                    // matter record.
                    string table   = MigrationDbContextTables.MatterPacket;

                    yield return FrameExtensions
                        .CreateIfValid<CommunicationRelatedEntityPacket>(new Frame<CommunicationRelatedEntityPacket>() {
                            Original = {
                                Id            = item_id,
                                Communication = {
                                    Id        = item_id,
                                },
                                RelatedTo     = PolymorphicIds.From(case_id, table)
                            },
                        });
                }

                // Defaults assume the staff member sends and the contact receives.
                CommunicationParticipatingPacketRole
                    role1 = CommunicationParticipatingPacketRole.From,
                    role2 = CommunicationParticipatingPacketRole.To;

                var direction    = item.TextMessage?.Direction;
                // Any direction other than the text of s.c.lp, including a null one, swaps the
                // roles; for example, an inbound message makes the contact From and the staff
                // member To.
                if (!$"{s.c.lp}".AsText().Equals(direction)) {
                    (role1, role2) = (role2, role1);
                }

                // Pairs the staff participant with role1 and the contact with role2, each with its
                // own include flag, id fallback and table.
                foreach (var (include, id, table, role) in new []{
                            (this.Include_CommunicationParticipatingUser.IsEnabled(), item.TextMessage?.Staff?.Id ?? s.c.lp, MigrationDbContextTables.UserPacket, role1),
                            (this.Include_CommunicationParticipatingContact.IsEnabled(), item.TextMessage?.Name?.Id ?? s.c.lq, MigrationDbContextTables.ContactPacket, role2),
                        }) {
                    if (include) {
                        // The packet id combines the message id with the participant table, so the
                        // staff and contact packets of one message get distinct ids.
                        yield return FrameExtensions
                            .CreateIfValid<CommunicationParticipatingEntityPacket>(new Frame<CommunicationParticipatingEntityPacket>() {
                                Original = {
                                    Id            = Frame.AggregateId(item_id, table),
                                    Role          = role,
                                    Communication = {
                                        Id        = item_id,
                                    },
                                    Participant   = {
                                        Type  = table,
                                        Id    = id,
                                    },
                                },
                            });
                    }
                }
            }
        }
    }

    /// <summary>
    /// No filtering or paging happens here; every item the cache query enumerates becomes a
    /// ConvertItemAsync input.
    /// </summary>
    protected override IAsyncEnumerable<ConversationListJson>
    GetItemsAsync(CancellationToken Token) => this.Cache;
}

/*
 * Turns cached activity records of the email and call types into communication packets, each
 * optionally joined by a matter relationship and by one participant packet for every assigned user
 * and contact. GetItemsAsync picks the records from the shared activity cache, and
 * ConvertItemAsync yields the packets for one record. Each packet group is gated by its own
 * include option. The communication and its matter relationship share one id, so they link up even
 * when that id had to be generated.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.PracticePanther.Unofficial;
using UniversalMigrator.Common.PracticePanther.Unofficial.Agents;
using UniversalMigrator.Connectivity.PracticePanther.Unofficial;
using UniversalMigrator.Helpers;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PracticePanther.Unofficial.Agents;

/// <inheritdoc/>
/// <see href="https://api.ppanywhere.com/api/documentation/#Activity"/>
/// <see href="https://web.archive.org/web/20230608194012/https://api.ppanywhere.com/api/documentation/#Activity"/>
internal class CommunicationAgent : Agent<ActivityListJson, Include_Any>
{
#pragma warning disable
    /// <summary>
    /// Each include option switches one packet group on independently, so with all of them off a
    /// record yields nothing.
    /// </summary>
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
    public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
    public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
    /// <summary>
    /// Shared activity cache that GetItemsAsync reads from; the agent only filters it and never
    /// changes it.
    /// </summary>
    public required ActivityListApiCache Cache { protected get; init; }
#pragma warning restore

    protected override async IAsyncEnumerable<object?> ConvertItemAsync(ActivityListJson Input, QueryExtractorInputContext InputContext)
    {
        // When the record has no Guid, a generated id stands in for both the communication and its
        // matter relationship, while the participant packets below use Input.Guid directly.
        string id = Input.Guid ?? GeneratorHelper.Id;
        // A missing project leaves the matter id null, so no matter relationship is produced for it.
        string? matterId = Input.Project?.Guid;

        if (FlagOptions.IsEnabled(Include_Communication, false))
        {
            string? descrption = Input.Description;
            // Calls and emails map to the matching packet kinds, and any other type keeps its enum
            // name as the kind text.
            string kind =
                Input.Type switch
                {
                    ActivityType.Call => CommunicationPacketKind.PhoneCall,
                    ActivityType.Email => CommunicationPacketKind.Email,
                    _ => $"{Input.Type}",
                };
            // Source keeps the serialized raw record next to the mapped fields. A missing creator
            // falls back to a generated user id so that Created.By is always filled.
            Frame<CommunicationPacket>? communication = new Frame<CommunicationPacket>()
            {
                Original =
                {
                    Id = id,
                    Kind = kind,
                    Subject = Input.Name,
                    Body =
                    {
                        Text = descrption,
                    },
                    Date =
                    {
                        From = Input.Date,
                    },
                    Created =
                    {
                        At = Input.CreatedDate,
                        By = PolymorphicIds.FromUser(Input.CreatedBy?.Guid ?? GeneratorHelper.Id),
                    },
                },

                Source =
                {
                    Content = Serialize(Input),
                },
            }.Create();
            yield return communication;
        }

        if (FlagOptions.IsEnabled(Include_CommunicationRelatedMatter, false))
        {
            // The relationship takes the communication's id as its own id, which gives one matter
            // relationship per communication.
            Frame<CommunicationRelatedEntityPacket>? relationshipUserMatter = new Frame<CommunicationRelatedEntityPacket>()
            {
                Original =
                {
                    Id = id,
                    Communication =
                    {
                        Id = id,
                    },
                    RelatedTo = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
                },
            }.CreateIfValid();
            yield return relationshipUserMatter;
        }

        // The user group comes first and the contact group second, so for any one record all user
        // participants are yielded before any contact participants. Null assignment lists become
        // empty lists, so no packets come from them.
        var participants =
            new(bool Input_Include_XYZ, List<string> Guids, string Type)[]
            {
                (FlagOptions.IsEnabled(Include_CommunicationParticipatingUser, false), Input.AssignedToUsers.EmptyIfNull().Select(x => x.Guid).ToList(), MigrationDbContextTables.UserPacket),
                (FlagOptions.IsEnabled(Include_CommunicationParticipatingContact, false), Input.AssignedToContacts.EmptyIfNull().Select(x => x.Guid).ToList(), MigrationDbContextTables.ContactPacket),
            };

        // A group whose option is off is skipped as a whole, even if it has participants.
        foreach ((bool Input_Include_XYZ, List<string> Guids, string Type) in participants)
        {
            if (!Input_Include_XYZ)
                continue;

            foreach (string participantId in Guids)
            {
                // The id combines the communication Guid, the participant table and the
                // participant Guid, so a user and a contact with the same Guid still get different
                // ids.
                Frame<CommunicationParticipatingEntityPacket>? communicationParticipatingEntityPacket = new Frame<CommunicationParticipatingEntityPacket>()
                {
                    Original =
                    {
                        Id = Frame.AggregateId(Input.Guid, Type, participantId),
                        Communication =
                        {
                            Id = Input.Guid,
                        },
                        Participant =
                        {
                            Type = Type,
                            Id = participantId,
                        },
                    },
                }.Create();
                yield return communicationParticipatingEntityPacket;
            }
        }
    }

    /// <summary>
    /// Only Email and Call activities pass this filter, so other activity types in the cache never
    /// reach ConvertItemAsync.
    /// </summary>
    protected override IAsyncEnumerable<ActivityListJson?> GetItemsAsync(CancellationToken Token)
        => Cache.SafeValues
            .Where(x => x.Type == ActivityType.Email || x.Type == ActivityType.Call)
            .ToAsyncEnumerable();
}

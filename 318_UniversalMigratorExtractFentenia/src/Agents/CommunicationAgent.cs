/*
 * Turns one legacy Communication record into a stream of storage frames: one communication packet,
 * then contact participation packets, then email-address participation packets. Each of the three
 * sections runs only when its own include setting is enabled, so any subset can be produced. All
 * frames share the string form of the record id, which becomes the communication's Id and the
 * Communication.Id reference in every participation packet. The iterator is declared async but
 * never awaits, so frames are produced in that fixed order as the caller enumerates.
 */
using System.Collections.Immutable;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using Enumerable = System.Linq.Enumerable;

namespace UniversalMigrator.Extract.Fentenia.Agents;

/// <summary>
/// The converter runs for every input record; it checks the three Include settings below to decide
/// which kinds of packets to emit.
/// </summary>
internal class CommunicationAgent : Agent<Communication, Include_Any>
{
    /// <summary>
    /// Required at initialization, and readable only by this class and subclasses.
    /// </summary>
    public required Include_Communication Include_Communication { protected get; init; }
    public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
    public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
    /// <summary>
    /// Maps a communication type id to lexicon entries whose Subject supplies the packet's Kind.
    /// </summary>
    public required CommunicationTypeLexiconCache CommunicationTypes { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        Communication Input,
        QueryExtractorInputContext InputContext)
    {
        // The same string id is reused for all three packet kinds, so participation packets can
        // point back at the communication packet.
        var id = $"{Input.Id}";

        if (Include_Communication.IsEnabled())
        {
            var _ = Input.Description;
            // Copied so the daylight-saving adjustment below changes only the value stored in
            // Date.From, not Input.
            var date = Input.DateTime;
            // Applies only when TargetTimeZone has a value whose zone observes daylight saving and
            // this date falls inside it. For example, 14:00 on a summer date becomes 13:00; winter
            // dates and zones without daylight saving are left as they are.
            if (TargetTimeZone is { Value.SupportsDaylightSavingTime: true } tz && tz.Value.IsDaylightSavingTime(date))
                date = date.AddHours(-1);
            // Takes the Subject of each lexicon entry for this type id, drops blank subjects, and
            // reduces what remains to one value with Coalesce.
            var kind = Enumerable.Select(CommunicationTypes.ByIds[Input.CommunicationTypeId], x => x.Subject)
                .WhereIsNotBlank()
                .Coalesce();
            // Created and Updated times are stored as UTC and converted to the target zone. The
            // creator is recorded as a user id built from OwnerPeopleId.
            yield return new Storage.Frame<CommunicationPacket>
            {
                Original =
                {
                    Id = id,
                    Kind = kind,
                    Subject = Input.Subject,
                    Body = TextMember.FromHtmlOrText(Input.Description),
                    Date =
                    {
                        From = date,
                    },
                    Created =
                    {
                        At = Input.Created_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value),
                        By = PolymorphicIds.FromUser($"{Input.OwnerPeopleId}"),
                    },
                    Updated =
                    {
                        At = Input.Updated_At_Utc.FromUtcToTimeZone(TargetTimeZone.Value),
                    },
                },
            }.Create();
        }

        if (Include_CommunicationParticipatingContact.IsEnabled())
        {
            // Pairs each recipient role with its list of contact ids. Each id in a list yields one
            // packet, and an empty list yields none. The packet Id combines the communication id,
            // the role name and the contact id, so a contact appearing in two roles gets two
            // distinct packets.
            foreach (var kvp in new (CommunicationParticipatingPacketRole, ImmutableArray<long>)[]
            {
                (CommunicationParticipatingPacketRole.CorrespondenceSender, Input.FromPeopleId),
                (CommunicationParticipatingPacketRole.CorrespondenceTo, Input.ToPeopleId),
                (CommunicationParticipatingPacketRole.CorrespondenceCc, Input.CcPeopleId),
                (CommunicationParticipatingPacketRole.CorrespondenceBcc, Input.BccPeopleId),
            })
                foreach (var id2 in kvp.Item2)
                    yield return new Storage.Frame<CommunicationParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Storage.Frame.AggregateId(id, $"{kvp.Item1}", $"{id2}"),
                            Role = kvp.Item1,
                            Communication =
                            {
                                Id = id,
                            },
                            Participant =
                            {
                                Type = MigrationDbContextTables.ContactPacket,
                                Id = $"{id2}",
                            },
                        },
                    }.Create();
        }

        // Always builds four candidate frames, one per role, each carrying that role's name and
        // address. Their Id combines only the communication id and the role.
        if (Include_CommunicationParticipatingEmailAddress.IsEnabled())
        {
            (CommunicationParticipatingPacketRole Role, string? Name, string? Address)[] all =
                [
                    (CommunicationParticipatingPacketRole.CorrespondenceSender, Input.FromName, Input.FromAddress),
                    (CommunicationParticipatingPacketRole.CorrespondenceTo, Input.ToName, Input.ToAddress),
                    (CommunicationParticipatingPacketRole.CorrespondenceCc, Input.CcName, Input.CcAddress),
                    (CommunicationParticipatingPacketRole.CorrespondenceBcc, Input.BccName, Input.BccAddress),
                ];

            // These frames go through CreateIfValid, while the other packets in this method use
            // Create.
            foreach (var role in all)
                yield return new Storage.Frame<CommunicationParticipatingEmailAddressPacket>
                {
                    Original =
                    {
                        Id = Storage.Frame.AggregateId(id, $"{role.Role}"),
                        Role = role.Role,
                        Communication =
                        {
                            Id = id,
                        },
                        Participant =
                        {
                            Email = role.Address,
                            Name = role.Name,
                        },
                    },
                }.CreateIfValid();
        }
    }
}

/*
 * Turns each cached HubSpot email record into migration frames: one communication frame and one
 * participant frame per listed address, each kind gated by its own include flag. GetItemsAsync
 * supplies records from the injected cache. ConvertItemAsync yields frames lazily as an async
 * stream, and the communication frame comes before any participant frames for the same email.
 * Every frame for a record is keyed from the same email id, which ties participants back to their
 * communication.
 */
namespace UniversalMigrator.Extract.HubSpot.Agents;

using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.HubSpot.Caching;
using UniversalMigrator.Connectivity.HubSpot;
using UniversalMigrator.Storage;

internal class EmailAgent : Agent<EmailJson, Include_Any>
{
    public required Include_Communication Include_Communication { protected get; init; }

    public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }

    public required EmailDataCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(EmailJson Input, QueryExtractorInputContext InputContext)
    {
        // This id keys the communication frame and also serves as the Communication.Id and id
        // prefix of each participant frame.
        string id = GetEmailId(Input.Id);

        if (FlagOptions.IsEnabled(Include_Communication, false))
        {
            string parsedDescriptionHtml = GetString(Input, CustomProperties.Email_Description_Html);
            string? parsedDescriptionText = GetString(Input, CustomProperties.Email_Description_Text);

            // CreatedAt fills both Date.From and Created.At, and the whole input record is
            // serialized into Source.Content.
            yield return new Frame<CommunicationPacket>() { Original = { Id = id, Kind = CommunicationPacketKind.Email, Subject = GetString(Input, CustomProperties.Email_Subject), Body = { Html = parsedDescriptionHtml, Text = parsedDescriptionText }, ConversationId = GetString(Input, CustomProperties.Email_Conversation_ThreadId), ConversationItemId = GetString(Input, CustomProperties.Email_Conversation_MessageId), Date = { From = Input.CreatedAt }, Created = { At = Input.CreatedAt, By = PolymorphicIds.FromUser(GetCreatedBy(Input)), }, Updated = { At = Input.UpdatedAt, By = PolymorphicIds.FromUser(GetUpdatedBy(Input)) } }, Source = { Content = Serialize(Input) } }.CreateIfValid();
        }

        if (FlagOptions.IsEnabled(Include_CommunicationParticipatingEmailAddress, false))
        {
            // Participants come from a JSON string property. If it deserializes to null, every
            // group below is null and yields no frames.
            EmailParticipantsJson? participants = ConfiguredJsonSerializers.Default.Deserialize<EmailParticipantsJson>(GetString(Input, CustomProperties.Email_Participants_Json));

            List<(CommunicationParticipatingPacketRole, ImmutableArray<EmailParticipantJson>?)> participantGroups = new (CommunicationParticipatingPacketRole, ImmutableArray<EmailParticipantJson>?)[] { (CommunicationParticipatingPacketRole.To, participants?.To), (CommunicationParticipatingPacketRole.CC, participants?.CC), (CommunicationParticipatingPacketRole.BCC, participants?.BCC) }.ToList();

            // When sender and from share an email only From is kept; null equals null, so a
            // missing sender and from also take this branch and add no frames. Otherwise sender is
            // added before from, both under the From role.
            if (participants?.Sender?.Email == participants?.From?.Email)
            {
                participantGroups.Add((CommunicationParticipatingPacketRole.From, new[] { participants?.From }.WhereIsNotNull().ToImmutableArray()));
            }
            else
            {
                participantGroups.Add((CommunicationParticipatingPacketRole.From, new[] { participants?.Sender }.WhereIsNotNull().ToImmutableArray()));
                participantGroups.Add((CommunicationParticipatingPacketRole.From, new[] { participants?.From }.WhereIsNotNull().ToImmutableArray()));
            }

            foreach ((CommunicationParticipatingPacketRole role, ImmutableArray<EmailParticipantJson>? value) in participantGroups)
            {
                // EmptyIfNull makes absent groups produce nothing. The index i counts from zero
                // within each group and sets both display order and the id suffix, so the second
                // CC address gives the parts CC and 1.
                foreach ((int i, EmailParticipantJson participant) in value.EmptyIfNull().WithIndexes())
                {
                    yield return new Frame<CommunicationParticipatingEmailAddressPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(id, $"{role}", $"{i}"),
                            Communication = { Id = id },
                            DisplayOrder = i,
                            Role = role,
                            Participant = { Email = participant.Email ?? "N/A", Name = new[] { participant.FirstName, participant.LastName }.WhereIsNotBlank().JoinSpace() },
                        }
                    }.CreateIfValid();
                }
            }
        }
    }

    /// <summary>
    /// The cache is returned directly as the async stream of input records.
    /// </summary>
    protected override IAsyncEnumerable<EmailJson> GetItemsAsync(System.Threading.CancellationToken Token) => Cache;
}

/*
 * Turns each Clio conversation message into migration packets. These are a communication packet, a
 * link to the conversation's matter, a participant link for the sender and for each receiver, and
 * a link to an attached document. Each group is emitted only when its include setting allows it.
 * Every packet shares the id derived from the message and a status taken from the parent
 * conversation. Messages are read from the message synchronizer's cache when it has an API client,
 * and otherwise from the base agent's item source.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Caching.Operations;
using CYNOVIA.Clio.Entities.Json;
using CYNOVIA.Clio.Entities.Storage;
using System.Data;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

class ConversationAgent : Agent<ConversationMessageJson, Include_Any>
{
	public required ConversationSynchronizer Conversations { protected get; init; }
	public required ConversationMessageSynchronizer ConversationMessages { protected get; init; }
	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }
	public required Include_CommunicationRelatedDocumentFile Include_CommunicationRelatedDocumentFile { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ConversationMessageJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
	{
		var id = GetConversationMessageId(Input.Id);
		var status = PacketStatus.Active;
		ConversationJson? conversation = null;
		// The parent conversation is looked up in the cache, and an archived conversation marks
		// every packet for this message as deleted. A message without a conversation id leaves
		// conversation null and the status active.
		if (Input.Conversation?.Id is long conversation_id)
		{
			conversation = await ApiClient.Conversations.Cache.WhereJsonAsync(conversation_id).DefaultAwait();
			if (conversation?.Archived ?? false)
				status = PacketStatus.Deleted;
		}

		if (Include_Communication.IsEnabled())
		{
			var conversation_id_string = GetConversationId(conversation?.Id);
			var subject = conversation?.Subject ?? "";
			// Only the conversation's first message keeps the bare subject. For example, with a
			// first message id of 10 and an input id of 12, the subject becomes "RE: " plus the
			// subject. When the first message is unknown, no prefix is added.
			if (conversation?.First_Message?.Id is long first_message_id)
			{
				if (first_message_id != Input.Id)
					subject = "RE: " + subject;
			}
			var kind = CommunicationPacketKind.Email;
			var body = Input.Body ?? "";
			var value = new Frame<CommunicationPacket>()
			{
				Original =
				{
					Status = status,
					Id = id,
					Kind = kind,
					Subject = subject,
					Body = { Text = body },
					ConversationId = conversation_id_string,
					Date = { From = Input.Created_At },
				},
				Source = { Content = Serialize(Input) },
			}.WithMeta(Input).Create();
			yield return value;
		}

		if (Include_CommunicationRelatedMatter.IsEnabled())
		{
			// Interpolating a missing matter or matter id yields an empty string rather than null.
			var matter_id = $"{conversation?.Matter?.Id}";
			var value = new Frame<CommunicationRelatedEntityPacket>()
			{
				Original =
				{
					Status = status,
					Id = id,
					Communication = { Id = id },
					RelatedTo = PolymorphicIds.From(matter_id, MigrationDbContextTables.MatterPacket),
				},
			}.CreateIfValid();
			yield return value;
		}

		// The sender comes first with role From, followed by the receivers with role To. A null
		// receiver list contributes no entries, while a null sender still takes position 0.
		var participants = new List<(ConversationParticipantJson Participant, CommunicationParticipatingPacketRole Role)>
		{
			new[] { Input.Sender }.Select(x => (Participant: x, Role: CommunicationParticipatingPacketRole.From)),
			Input.Receivers.EmptyIfNull().Select(x => (Participant: x, Role: CommunicationParticipatingPacketRole.To)),
		};
		// The index counts positions in the combined list, so the sender is 0 and the receivers
		// are 1 onward. Putting it in the aggregate id keeps ids distinct when the same
		// participant appears more than once.
		foreach (var (index, (participant, role)) in participants.WithIndexes())
		{
			if (participant is not null)
			{
				var id_string = $"{participant.Id}";
				// Participant types not matched here map to an empty table name before the include
				// check.
				var type = participant.Type switch
				{
					PolymorphicObjectType.Company or PolymorphicObjectType.Contact or PolymorphicObjectType.Person => MigrationDbContextTables.ContactPacket,
					PolymorphicObjectType.User => MigrationDbContextTables.UserPacket,
					_ => "",
				};
				if (Include_CommunicationParticipatingContact.Includes_Child(type)
					|| Include_CommunicationParticipatingUser.Includes_Child(type))
				{
					var value = new Frame<CommunicationParticipatingEntityPacket>()
					{
						Original =
						{
							Status = status,
							Id = Frame.AggregateId(id, $"{role}", type, id_string, $"{index}"),
							Role = role,
							Communication = { Id = id },
							Participant = { Type = type, Id = id_string },
						},
					}.CreateIfValid();
					yield return value;
				}
			}
		}

		if (Include_CommunicationRelatedDocumentFile.IsEnabled())
		{
			// Wrapping the single Document in an array and dropping nulls yields either zero or
			// one attachment packet.
			foreach (var document in new[] { Input.Document }.WhereIsNotNull())
			{
				var value = new Frame<CommunicationRelatedDocumentFilePacket>()
				{
					Original =
					{
						Status = status,
						Id = Frame.AggregateId(id, $"{document.Id}"),
						Communication = { Id = id, Kind = CommunicationRelatedDocumentFilePacketKind.Email },
						DocumentFile = { Id = $"{document.Id}", Kind = CommunicationRelatedDocumentFilePacketKind.Attachment },
					},
				}.Create();
				yield return value;
			}
		}
	}

	protected override IAsyncEnumerable<ConversationMessageJson> GetItemsAsync(CancellationToken Token)
	{
		var value = base.GetItemsAsync(Token);
		var ApiClient = ConversationMessages.ApiClient;
		// Without an API client on the message synchronizer, items come from the base agent's
		// source.
		if (ApiClient is not null)
			value = ApiClient.ConversationMessages.Cache.WhereEnumerableAsync();
		return value;
	}
}

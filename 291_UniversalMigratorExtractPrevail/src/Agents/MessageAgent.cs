/*
 * Converts one message communication into up to three kinds of frames, each gated by its own
 * include switch. These are the message itself as a text communication, a link to the message's
 * matter, and one participant frame per user id. All three share the id from GetMessageId, so the
 * relation and participant frames refer back to the communication frame by that id.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Prevail.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.Prevail.Agents;


internal class MessageAgent
	: Agent<MessageCommunication, Include_Any>
{
	public required Include_Communication Include_Communication
		{ protected get; init; }


	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter
		{ protected get; init; }


	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser
		{ protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(MessageCommunication Input, QueryExtractorInputContext InputContext)
	{
		string messageId = GetMessageId(Input.Id);
		string messageMatterId = Input.MatterId;


		if (Include_Communication.IsEnabled() == true)
		{
			var created = Input.Created_At;
			string text = Input.Description;


			// WithMeta receives the source row alongside the frame before Create is called, while
			// the other frames here are created without it.
			yield return AgentHelpers.WithMeta(
				new Frame<CommunicationPacket>()
				{
					Original =
						{
							Id = messageId,
							Kind = CommunicationPacketKind.TextMessage,

							Body = { Text = text },
							
							Date =
							{
								From = created,
							}
						},
				}, Input).Create();
		}


		if (Include_CommunicationRelatedMatter.IsEnabled() == true)
		{
			// The relation reuses messageId as its own id, so each message yields at most one
			// matter link, taken from Input.MatterId.
			yield return new Frame<CommunicationRelatedEntityPacket>()
				{
					Original =
					{
						Id = messageId,
						Communication = { Id = messageId, },
						RelatedTo = PolymorphicIds.From(messageMatterId, MigrationDbContextTables.MatterPacket),
					},
				}.Create();
		}


		if (Include_CommunicationParticipatingUser.IsEnabled() == true)
		{
			// CC recipients are emitted before the creator; the single creator id is wrapped as a
			// one-element array so both roles go through the same loop.
			var orderedParticipants = new[]
				{
					(CommunicationParticipatingPacketRole.CC, Input.ToUserIds),
					(CommunicationParticipatingPacketRole.Creator, ImmutableCollectionsMarshal.AsImmutableArray(new[] { Input.Created_By, })),
				};

			for (int i = 0; i < orderedParticipants.Length; i++)
			{
				var (role, ids) = orderedParticipants[i];

				foreach (var id in ids)
				{
					// The id joins message id, role name and user id, so a user who is both CC and
					// creator yields two distinct ids, e.g. ("m1","CC","u7") and
					// ("m1","Creator","u7"). A null user id is replaced by a.cu.ajx() only inside
					// the aggregate id, while Participant.Id stays null.
					yield return new Frame<CommunicationParticipatingEntityPacket>()
						{
							Original =
							{
								Id = Frame.AggregateId(messageId, role.ToString(), id ?? a.cu.ajx()),
								Role = role,
								Communication = { Id = messageId, },
								Participant = { Type = MigrationDbContextTables.UserPacket, Id = id, },
							},
						}.CreateIfValid();
				}
			}
		}
	}
}

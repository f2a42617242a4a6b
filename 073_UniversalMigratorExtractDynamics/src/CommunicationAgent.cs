/*
 * Turns one e-mail activity record into a lazy stream of packets. When enabled, the communication
 * packet comes first. One packet per activity party follows, looked up in the party cache by the
 * activity id, and each is either an entity participant or a bare e-mail address. A link to the
 * regarding record comes last. Every packet refers back to the e-mail through that same activity
 * id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Dynamics.Caching;


namespace UniversalMigrator.Extract.Dynamics.Agents;

/// <summary>
/// The init-only dependencies are required at construction, and their getters are protected, so
/// only the agent reads them.
/// </summary>
internal class CommunicationAgent
	: Agent<EmailJson, Include_Any>
{
	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }
	public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
	public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
	public required Include_CommunicationRelatedContact Include_CommunicationRelatedContact { protected get; init; }
	public required ActivityPartyCache_ByActivity Parties { protected get; init; }
	public required EntityDefinitionCache Definitions { protected get; init; }

	/// <summary>
	/// Packets are produced one at a time, so an exception raised partway stops the stream after
	/// earlier packets have already gone out.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(EmailJson Input, QueryExtractorInputContext InputContext)
	{
		// The id is checked before anything is yielded, because every packet below is keyed by it.
		var activityId = Input.Id
			?? throw new Community.Exceptions.ValueNotPreparedException($"{nameof(Input)}.{nameof(Input.Id)}");

		if (Include_Communication.IsEnabled())
		{
			// The communication packet's id is the activity id, which is what participant and
			// related packets put in Communication.Id.
			var exchangeItemId = activityId;

			// The date range only gets a start, SentOn if present and otherwise ActualStart; this
			// packet is built with WithMeta and Create, not CreateIfValid.
			var value = new Frame<CommunicationPacket>
			{
				Original =
				{
				Id = exchangeItemId,
				Kind = CommunicationPacketKind.Email,
				Subject = Input.Subject.Coalesce(),
				Body = TextMember.FromHtml(Input.Description),
				ConversationId = Input.ConversationIndex.Coalesce(),
				ConversationItemId = Input.MessageId.Coalesce(),
				Date = new DateRangeMember()
				{
					From = Input.SentOn ?? Input.ActualStart,
				},
				},
				Source = { Content = Serialize(Input), View_Url = GetViewUrl(Input) },
			}.WithMeta(Input).Create();

			yield return value;
		}

		// Participants are looked up by activity id; every participant must carry an id and an
		// address, or the whole e-mail fails. The party id is only required for contact and user
		// participants.
		var communicationParticipants = Parties.ByIds[activityId];
		foreach (var item in communicationParticipants)
		{
			var participantId = item.Id
					?? throw new Community.Exceptions.ValueNotPreparedException($"{nameof(item)}.{nameof(item.Id)}");

			var participantEmail = item.Party_Address
					?? throw new Community.Exceptions.ValueNotPreparedException($"{nameof(item)}.{nameof(item.Party_Address)}");

			var participantContactId = item.Party_Id;

			// A party type that maps to no table, but has a non-blank address, is treated as a
			// plain e-mail address participant.
			var participantContactType = GetTableType(item.Party_Type);
			if (participantContactType.IsBlank() && participantEmail.IsNotBlank())
			{
				participantContactType = MigrationDbContextTables.CommunicationParticipatingEmailAddressPacket;
			}

			// Only the four e-mail roles map across; any other parsed role becomes Unknown instead
			// of failing.
			var role = ActivityPartyJsonRoles.Parse(item.Party_Role);
			var role2 = role switch
			{
				ActivityPartyJsonRole.Email_From => CommunicationParticipatingPacketRole.From,
				ActivityPartyJsonRole.Email_To => CommunicationParticipatingPacketRole.To,
				ActivityPartyJsonRole.Email_CC => CommunicationParticipatingPacketRole.CC,
				ActivityPartyJsonRole.Email_BCC => CommunicationParticipatingPacketRole.BCC,
				_ => CommunicationParticipatingPacketRole.Unknown
			};

			// Serialized once and shared by whichever branch below is taken.
			var valueSource = Serialize(item);

			// Contact and user types are tried first, then address; a type that no include accepts
			// yields nothing for this participant.
			if (Include_CommunicationParticipatingContact.Includes_Child(participantContactType)
				|| Include_CommunicationParticipatingUser.Includes_Child(participantContactType))
			{
				// Party_Id is demanded only here, so a missing id throws just for entity
				// participants.
				var value = new Frame<CommunicationParticipatingEntityPacket>
				{
					Original =
					{
					Id = participantId,
					Role = role2,
					Communication = { Id = activityId },
					Participant = new()
					{
						Type = participantContactType,
						Id = participantContactId
							?? throw new Community.Exceptions.ValueNotPreparedException($"{nameof(item)}.{nameof(item.Party_Id)}"),
					},
					},
					Source = { Content = valueSource },
				}.CreateIfValid();

				yield return value;
			}
			else if (Include_CommunicationParticipatingEmailAddress.Includes_Packet(participantContactType))
			{
				var value = new Frame<CommunicationParticipatingEmailAddressPacket>
				{
					Original =
					{
					Id = participantId,
					Role = role2,
					Communication = { Id = activityId },
					Participant =
					{
						Email = participantEmail,
					},
					},
					Source = { Content = valueSource },
				}.CreateIfValid();

				yield return value;
			}
		}

		// Without a regarding record there is no related link to yield.
		if (Input.Regarding_Id is null)
		{
			yield break;
		}

		// The single entry pairs the lead entity's aggregate id with the regarding id and its
		// table type.
		foreach (var item in new[]
		{
			(
				Id: Community.DynamicsConstants.Entity.lead.CreateAggregateId(),
				RelatedToId: Input.Regarding_Id ?? throw new Community.Exceptions.ValueNotPreparedException($"{nameof(Input)}.{nameof(Input.Regarding_Id)}"),
				RelatedToIdType: GetTableType(Input.Regarding_Type))
		}.Distinct().ToList())
		{
			// A regarding type the include does not accept produces no link.
			if (!Include_CommunicationRelatedContact.Includes_Child(item.RelatedToIdType))
			{
				continue;
			}

			// The link id combines the activity id with the lead aggregate id, giving one link per
			// e-mail.
			var value = new Frame<CommunicationRelatedEntityPacket>
			{
				Original =
				{
				Id = Frame.AggregateId(activityId, item.Id),
				Communication = { Id = activityId },
				RelatedTo = PolymorphicIds.From(item.RelatedToId, item.RelatedToIdType),
				},
			}.CreateIfValid();

			yield return value;
		}
	}
}

/*
 * Turns each email record into a communication packet, when that include is enabled, and then into
 * up to two related-entity links. One link goes to the record it is regarding and one to its
 * matter. Unlike the calendar participant agent, it can yield several frames for one input. The
 * links are yielded even when the communication packet itself is disabled.
 */
#nullable enable
namespace UniversalMigrator.Extract.Tornedex.Agents;

class CommunicationAgent : QueryAgent<EmailJson, Include_Any>
{
	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationRelatedContact Include_CommunicationRelatedContact { protected get; init; }
	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(EmailJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		string CommunicationId = Input.Id ?? String.Empty;

		// Packet (Require)
		if (Include_Communication.IsEnabled())
		{
			// The date uses SentOn and falls back to ActualStart for emails that have no send
			// time.
			yield return new Frame<CommunicationPacket>()
			{
				Original =
				{
					Id = CommunicationId,
					Kind = CommunicationPacketKind.Email,

					Subject = Input.Subject.Coalesce(),
					Body = TextMember.FromHtmlOrText(Input.Description),
					ConversationId = Input.ConversationIndex.Coalesce(),
					ConversationItemId = Input.MessageId.Coalesce(),
					Date =
					{
						From = Input.SentOn ?? Input.ActualStart
					}
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input)
				}
			}.WithMeta(Input).Create();
		}

		// Communication -> Contacts/Matters
		foreach (var (Filter, RelatedId, RelatedType) in new[]
		{
			(CommunicationRelatedMapTypes.ContactPacket, Input.Regarding_Id ?? String.Empty, GetTableType(Input.Regarding_Type)),
			(CommunicationRelatedMapTypes.MatterPacket, Input.Matter_Id ?? String.Empty, MigrationDbContextTables.MatterPacket)
		}.Where(x => x.Item2.IsNotBlank()).ToList())
		{
			// Blank ids were filtered out above. A link is emitted if either include accepts the
			// type, so a regarding record whose table type is a matter can be linked through the
			// matter include.
			if (!Include_CommunicationRelatedContact.Includes_Child(RelatedType) &&
				!Include_CommunicationRelatedMatter.Includes_Child(RelatedType)) continue;

			// The link id combines the communication id with the filter, so the contact and matter
			// links of one email get distinct ids.
			yield return new Frame<CommunicationRelatedEntityPacket>()
			{
				Original =
				{
					Id = Frame.AggregateId(CommunicationId, Filter),
					Communication = { Id = CommunicationId },
					RelatedTo = PolymorphicIds.From(RelatedId, RelatedType)
				}
			}.CreateIfValid();
		}
	}
}

/*
 * Turns one legacy text-message record into up to three packets: the communication, the phone
 * number that took part and the related matter. Each packet is gated by its own include flag and
 * yielded in that order. All three share the id from GetCommunicationSmsId as both their own id
 * and their communication reference.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;
using static System.DateTimeExtensions;

namespace UniversalMigrator.Extract.TelteFen.Agents;

internal class CommunicationSmsAgent
	: Agent<CommunicationSms, Include_Any>
{
	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationParticipatingPhoneNumber Include_CommunicationParticipatingPhoneNumber { protected get; init; }
	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

	protected override async global::System.Collections.Generic.IAsyncEnumerable<object> ConvertItemAsync(CommunicationSms Input, QueryExtractorInputContext InputContext)
	{
		var SmsId = GetCommunicationSmsId(Input.Id);

		// No WithMeta step is applied here, unlike the email agent. Instead, the date is placed in
		// the target time zone directly, and the description is read as HTML.
		if (FlagOptions.IsEnabled(Include_Communication)) yield return new Frame<CommunicationPacket>
		{
			Original =
			{
				Id = SmsId,
				Kind = CommunicationPacketKind.TextMessage,
				Body = TextMember.FromHtml(Input.Description),
				ConversationId = Input.ConversationId,
				Date =
				{
					From = Input.Date.WithTimeZone(TargetTimeZone.Value),
				},
			},
		}.CreateIfValid();

		if (FlagOptions.IsEnabled(Include_CommunicationParticipatingPhoneNumber)) yield return new Frame<CommunicationParticipatingPhoneNumberPacket>
		{
			Original =
			{
				Id = SmsId,
				Communication =
				{
					Id = SmsId,
				},
				Participant =
				{
					PhoneNumber = Input.PhoneNumber,
				},
			},
		}.CreateIfValid();

		if (FlagOptions.IsEnabled(Include_CommunicationRelatedMatter))
		{
			// The matter id is turned into a string and tagged with the matter table, so the link
			// resolves to a matter rather than another entity type.
			var MatterId = $"{Input.MatterId}";

			yield return new Frame<CommunicationRelatedEntityPacket>
			{
				Original =
				{
					Id = SmsId,
					Communication =
					{
						Id = SmsId,
					},
					RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
				},
			}.CreateIfValid();
		}
	}
}

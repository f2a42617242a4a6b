/*
 * Turns one legacy email record into up to four migration packets: the communication itself, the
 * address that took part, the linked contact and the related matter. Each packet is produced only
 * when its own include flag is enabled. They are yielded in that fixed order, so the communication
 * comes before the records that point at it. All four reuse the same email id, both as their own
 * id and as their communication reference, which is what ties them together.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TelteFen.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TelteFen.Agents;

internal class CommunicationEmailAgent
	: Agent<CommunicationEmail, Include_Any>
{
	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
	public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
	public required Include_CommunicationRelatedMatter Include_CommunicationRelatedMatter { protected get; init; }

	protected override async global::System.Collections.Generic.IAsyncEnumerable<object> ConvertItemAsync(CommunicationEmail Input, QueryExtractorInputContext InputContext)
	{
		// The id is turned into a string once and reused by every packet below, so the
		// communication and its links share one key.
		var EmailId = $"{Input.Id}";

		// This packet uses Create, while the three linked packets below use CreateIfValid.
		if (FlagOptions.IsEnabled(Include_Communication)) yield return new Frame<CommunicationPacket>
		{
			Original =
			{
				Id = EmailId,
				Kind = CommunicationPacketKind.Email,
				Subject = Input.Subject,
				Body =
				{
					Html = Input.BodyHTML
				},
				Date =
				{
					From = Input.DateSent,
				},
			},
		}.WithMeta(Input, TargetTimeZone).Create();

		// The direction sets the role of the recipient address: a Received email records it as
		// From, and any other direction records it as To.
		if (FlagOptions.IsEnabled(Include_CommunicationParticipatingEmailAddress)) yield return new Frame<CommunicationParticipatingEmailAddressPacket>
		{
			Original =
			{
				Id = EmailId,
				Role =
					Input.CommunicationDirection is CommunicationDirection.Received ?
						CommunicationParticipatingPacketRole.From :
						CommunicationParticipatingPacketRole.To,
				Communication =
				{
					Id = EmailId,
				},
				Participant =
				{
					Email = Input.EmailRecipientAddress,
				},
			},
		}.WithMeta(Input, TargetTimeZone).CreateIfValid();

		if (FlagOptions.IsEnabled(Include_CommunicationParticipatingContact))
		{
			// The participant id is derived from both the target id and its kind, and is filed
			// under the contact table.
			var ContactId = GetContactId(Input.ContactToId, Input.ContactToKind);

			yield return new Frame<CommunicationParticipatingEntityPacket>
			{
				Original =
				{
					Id = EmailId,
					Communication =
					{
						Id = EmailId,
					},
					Participant =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id = ContactId,
					},
				},
			}.WithMeta(Input, TargetTimeZone).CreateIfValid();
		}

		if (FlagOptions.IsEnabled(Include_CommunicationRelatedMatter))
		{
			var MatterId = $"{Input.MatterId}";

			yield return new Frame<CommunicationRelatedEntityPacket>
			{
				Original =
				{
					Id = EmailId,
					Communication =
					{
						Id = EmailId,
					},
					RelatedTo = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
				},
			}.WithMeta(Input, TargetTimeZone).CreateIfValid();
		}
	}
}

/*
 * Builds a PST message's participant list in a fixed order: sender, sent-on-behalf-of, then
 * recipients in stored order, with null names and addresses replaced by empty strings.
 */
using Independentsoft.Pst;
using UniversalMigrator;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using System.Collections.Immutable;

namespace UniversalMigrator.Extract.Pst.Agents;

internal static class ItemExtensions
{
	public static List<ItemParticipant> GetParticipants(this Independentsoft.Pst.Item Input)
	{
		var participants =
			new List<ItemParticipant>();
		// The sender is added when either name or address is non-blank, so a participant may have
		// one empty field.
		if (Input.SenderName.IsNotBlank() || Input.SenderEmailAddress.IsNotBlank())
		{
			var participant =
				new ItemParticipant
				{
					Role = CommunicationParticipatingPacketRole.From,
					Name = Input.SenderName ?? "",
					Email = Input.SenderEmailAddress ?? "",
				};
			participants.Add(participant);
		}
		// Checked independently of the sender, so both entries can appear, and identical values
		// are not merged.
		if (Input.SentRepresentingName.IsNotBlank() || Input.SentRepresentingEmailAddress.IsNotBlank())
		{
			var participant =
				new ItemParticipant
				{
					Role = CommunicationParticipatingPacketRole.SentOnBehalfOf,
					Name = Input.SentRepresentingName ?? "",
					Email = Input.SentRepresentingEmailAddress ?? "",
				};
			participants.Add(participant);
		}
		foreach (var (index, recipient) in Input.Recipients.WithIndexes())
		{
			CommunicationParticipatingPacketRole role;
			switch (recipient.RecipientType)
			{
				case RecipientType.To:
					role = CommunicationParticipatingPacketRole.To;
					break;

				case RecipientType.Cc:
					role = CommunicationParticipatingPacketRole.Cc;
					break;

				case RecipientType.Bcc:
					role = CommunicationParticipatingPacketRole.Bcc;
					break;

				// Recipient types other than To, Cc or Bcc map to Other instead of being dropped,
				// so every recipient yields one participant.
				default:
					role = CommunicationParticipatingPacketRole.Other;
					break;

			}
			var participant =
				new ItemParticipant
				{
					Role = role,
					Name = recipient.DisplayName ?? "",
					Email = recipient.EmailAddress ?? "",
				};
			participants.Add(participant);
		}
		return participants;
	}
}

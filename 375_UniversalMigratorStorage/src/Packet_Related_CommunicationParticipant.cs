/*
 * Builds participant frames that tie an original communication id to a participant, and declares
 * the participant packet types. The parser returns null instead of a frame when there is nothing
 * to record. FromId needs a contact id, and FromText needs a non-blank email or name. All
 * participant packets share a communication id, a role and an optional percentage. Each subclass
 * adds its own participant value and requires it to be valid.
 */
using System;
using System.ComponentModel.DataAnnotations;
using System.Security;
using System.Text.Json.Serialization;
using Framework.Invalid;

namespace UniversalMigrator.Storage;

#nullable disable

public static class CommunicationParticipantParser
{
	/// <summary>
	/// Returns null when ContactId is null. Otherwise the participant is typed as a contact packet
	/// reference.
	/// </summary>
	public static Frame<CommunicationParticipatingEntityPacket>? FromId(string Original_CommunicationId, CommunicationParticipatingPacketRole Role, string Id, string? ContactId)
	{
		Frame<CommunicationParticipatingEntityPacket>? Output = null;

		if (ContactId is not null)
		{
			Output = new()
			{
				Original = {
					Id = Id,
					Communication = {
						Id = Original_CommunicationId
					},
					Participant = {
						Id = ContactId ?? Strings.Current.Empty(),
						Type = MigrationDbContextTables.ContactPacket,
					},
					Role = Role,
				}
			};
		}

		return Output;
	}

	public static Frame<CommunicationParticipatingEmailAddressPacket>? FromText(string Original_CommunicationId, CommunicationParticipatingPacketRole Role, string Id, string? Email, string? Name = null)
	{
		Frame<CommunicationParticipatingEmailAddressPacket>? Output = null;

		// Both inputs are trimmed first, so values made only of whitespace count as blank.
		Name = Name.TrimSafe();
		Email = Email.TrimSafe();

		// A blank name falls back to the email, so the frame always has a display name whenever
		// the email is set.
		if (Name.IsBlank()) Name = Email;

		// Returns null when both trimmed values are blank.
		if (Email.IsNotBlank() || Name.IsNotBlank())
		{
			Output = new()
			{
				Original = {
					Id = Id,
					Communication = {
						Id = Original_CommunicationId
					},
					Role = Role,
					Participant = {
						Email = Email,
						Name = Name,
					},
				}
			};
		}

		return Output;
	}
}

public class CommunicationParticipatingEmailAddressPacket : CommunicationParticipatingPacket
{
	public override bool IsValid() => base.IsValid() && Participant.IsValid();

	public EmailParticipant Participant { get; set; } = new();
}

public class CommunicationParticipatingPhoneNumberPacket : CommunicationParticipatingPacket
{
	public override bool IsValid() => base.IsValid() && Participant.IsValid();

	public PhoneParticipant Participant { get; set; } = new();
}

public class CommunicationParticipatingEntityPacket : CommunicationParticipatingPacket
{
	public override bool IsValid() => base.IsValid() && Participant.IsValid();

	public PolymorphicIdKindRole Participant { get; set; } = new();
}

public abstract class CommunicationParticipatingPacket : Packet, IPercentage
{
	/// <summary>
	/// Subclasses chain this check and add the validity of their own participant.
	/// </summary>
	public override bool IsValid() => base.IsValid() && Communication.IsValid();

	public CommunicationPacketId Communication { get; set; } = new();

	public CommunicationParticipatingPacketRole Role { get; set; }

	public decimal? Percentage { get; set; }
}

/*
 * Declares packets tied to a reminder id. The related packets are valid only when the reminder id
 * is valid, and the entity variant also needs a valid target. The participating base declares no
 * validity override.
 */
using System.ComponentModel.DataAnnotations;
using System.Security;
using System.Text.Json.Serialization;
using Framework.Invalid;

namespace UniversalMigrator.Storage;

#nullable disable

public abstract class ReminderParticipatingPacket : Packet
{
	public ReminderPacketId Reminder { get; set; } = new();
}

public class ReminderRelatedEntityPacket : ReminderRelatedPacket
{
	/// <summary>
	/// Adds the target check to the reminder check inherited from ReminderRelatedPacket.
	/// </summary>
	public override bool IsValid() => base.IsValid() && RelatedTo.IsValid();

	public PolymorphicId RelatedTo { get; set; } = new();
}

public abstract class ReminderRelatedPacket : Packet
{
	public override bool IsValid() => base.IsValid() && Reminder.IsValid();

	public ReminderPacketId Reminder { get; set; } = new();
}

/*
 * Turns each legacy communication accounting record into a stream of migration packet frames
 * describing one email. The communication packet comes first, then an optional contact link, then
 * email participants in From, To, BCC, CC order, and last the sending user as a participant. Each
 * emission is gated by its own include switch, so turning one off leaves the others unaffected.
 * Every child packet points back to the same communication id, and its own id is aggregated from
 * that id so the children stay distinct.
 */
namespace UniversalMigrator.Extract.InsZoom.Agents;

using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.InsZoom.Legacy;
using UniversalMigrator.Storage;

internal class CommunicationAccountingAgent : Agent<CommunicationAccounting, Include_Any>
{
	/// <summary>
	/// Each switch is set at construction and checked once per record before its packets are
	/// yielded.
	/// </summary>
	public required Include_Communication Include_Communication { protected get; init; }
	public required Include_CommunicationParticipatingContact Include_CommunicationParticipatingContact { protected get; init; }
	public required Include_CommunicationParticipatingEmailAddress Include_CommunicationParticipatingEmailAddress { protected get; init; }
	public required Include_CommunicationParticipatingUser Include_CommunicationParticipatingUser { protected get; init; }

	protected override async IAsyncEnumerable<object?> ConvertItemAsync(CommunicationAccounting Input, QueryExtractorInputContext InputContext)
	{
		// The converted id serves as the communication id in every packet this method yields.
		var Id = GetCommunicationAccountingId(Input.Id);

		// A non-null deletion date marks the packet Deleted. The HTML body joins the description
		// and signature and drops empty ones, so a record with only a signature yields just the
		// signature.
		if (Include_Communication.IsEnabled()) yield return new Frame<CommunicationPacket>()
		{
			Original =
			{
				Status = (Input.Date_Deleted != null) ? PacketStatus.Deleted : PacketStatus.Normal,
				Id = Id,
				Kind = CommunicationPacketKind.Email,
				Subject = Input.Subject,
				Body =
				{
					Html = new[] { Input.Description_Html, Input.Signature_Html }.WhereIsNotNullOrEmpty().JoinLine(1),
				},
				Date =
				{
					From = Input.Date_Sent.WithTimeZone(TargetTimeZone.Value),
				},
				Deleted =
				{
					At = Input.Date_Deleted.WithTimeZone(TargetTimeZone.Value),
				},
			},
		}.WithMeta(Input, TargetTimeZone).CreateIfValid();

		#region Contact
		if (Include_CommunicationParticipatingContact.IsEnabled())
		{
			// The link id combines the communication and contact ids, giving one link per contact.
			var ContactId = GetContactId(Input.Contact_Id);

			yield return new Frame<CommunicationRelatedEntityPacket>()
			{
				Original =
				{
					Id = Frame.AggregateId(Id, ContactId),
					Communication = { Id = Id },
					RelatedTo = PolymorphicIds.FromContact(ContactId),
				},
			}.WithMeta(Input, TargetTimeZone).CreateIfValid();
		}
		#endregion

		#region EmailAddress
		if (Include_CommunicationParticipatingEmailAddress.IsEnabled())
		{
			// The sender id adds only the role name, so at most one From packet exists per
			// communication.
			yield return new Frame<CommunicationParticipatingEmailAddressPacket>()
			{
				Original =
				{
					Id = Frame.AggregateId(Id, $"{CommunicationParticipatingPacketRole.From}"),
					Role = CommunicationParticipatingPacketRole.From,
					Communication = { Id = Id },
					Participant =
					{
						Email = Input.From_Email,
						Name  = Input.From_Name,
					},
				},
			}.WithMeta(Input, TargetTimeZone).CreateIfValid();

			// Recipient ids add the address to the role, so each distinct address gets its own id,
			// while a repeated address produces the same id twice.
			foreach (var Data in Input.To_Email)
			{
				yield return new Frame<CommunicationParticipatingEmailAddressPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(Id, $"{CommunicationParticipatingPacketRole.To}", Data),
						Role = CommunicationParticipatingPacketRole.To,
						Communication = { Id = Id },
						Participant =
						{
							Email = Data,
						},
					},
				}.WithMeta(Input, TargetTimeZone).CreateIfValid();
			}

			// BCC and then CC addresses follow the To pattern under their own roles.
			foreach (var Data in Input.To_BCC_Email)
			{
				yield return new Frame<CommunicationParticipatingEmailAddressPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(Id, $"{CommunicationParticipatingPacketRole.BCC}", Data),
						Role = CommunicationParticipatingPacketRole.BCC,
						Communication = { Id = Id },
						Participant =
						{
							Email = Data,
						},
					},
				}.CreateIfValid();
			}

			foreach (var Data in Input.To_CC_Email)
			{
				yield return new Frame<CommunicationParticipatingEmailAddressPacket>()
				{
					Original =
					{
						Id = Frame.AggregateId(Id, $"{CommunicationParticipatingPacketRole.CC}", Data),
						Role = CommunicationParticipatingPacketRole.CC,
						Communication = { Id = Id },
						Participant =
						{
							Email = Data,
						},
					},
				}.CreateIfValid();
			}
		}
		#endregion

		// The sender is referenced by table type and converted user id rather than by address.
		if (Include_CommunicationParticipatingUser.IsEnabled()) yield return new Frame<CommunicationParticipatingEntityPacket>()
		{
			Original =
			{
				Id = Id,
				Role = CommunicationParticipatingPacketRole.From,
				Communication = { Id = Id },
				Participant =
				{
					Type = MigrationDbContextTables.UserPacket,
					Id = AgentExtensions.GetUserId(Input.From_UserId),
				},
			},
		}.CreateIfValid();
	}
}

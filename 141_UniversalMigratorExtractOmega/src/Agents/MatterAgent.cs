/*
 * Converts one legacy Matter record into a stream of migration packets: a MatterPacket for the
 * matter itself, a participating-entity packet for each of three attorney roles, and a NotePacket
 * for each billing comment or note slot. Each group is emitted only when its own Include flag is
 * enabled, and always in that order. Every group is keyed off the same matter id, so participants
 * and notes point back to the matter packet.
 */
using System;
using System.IO;
using System.IO.Compression;
using UniversalMigrator;
using UniversalMigrator.Extract.Omega.Legacy;
using System.Reflection.PortableExecutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Omega.Agents;

class MatterAgent : Agent< Matter, Include_Any >
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required Include_MatterNote Include_MatterNote { protected get; init; }

	public required ContactClientCache_ByClientId ContactClientCache_ByClientId { protected get; init; }
	
	protected override async IAsyncEnumerable<object?> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
	{
		// A null source id falls back to "Untitled", so every record without an id gets that same
		// id, and so do its child packets.
		string id = Input.Id ?? "Untitled";
		string parentTableName = MigrationDbContextTables.MatterPacket;
		
		// The client id is resolved through the injected cache to a numeric contact id, which is
		// later formatted as a string for ClientContact.Id.
		long contactId = GetContactId_ByClientId(Input.ClientId, this.ContactClientCache_ByClientId);
			
		// A matter with no closing date stays Draft; any closing date, whatever its value, sets
		// the combined Active | Completed flags.
		PacketStatus status = PacketStatus.Draft;
		if(Input.Date_Closed != null)
		{
			status = PacketStatus.Active | PacketStatus.Completed;
		}
		
		if(FlagOptions.IsEnabled(Include_Matter, false))
		{
			yield return new Frame< MatterPacket >
			{
				Original =
				{
					Status = status,
					Id = id,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					Description = Input.Description,
					Date_Closed = Input.Date_Closed.WithTimeZone(this.TargetTimeZone.Value),
					Date_Opened = Input.Date_Opened.WithTimeZone(this.TargetTimeZone.Value),
					ClientContact =
					{
						Id = $"{contactId}"
					},
					PracticeArea =
					{
						Id = Input.TypeOfLaw
					},
					Created =
					{
						At = Input.Created_At.WithTimeZone(this.TargetTimeZone.Value),
						By = PolymorphicIds.FromUser( GetUserId(Input.Created_ById) )
					},
					Updated =
					{
						By = PolymorphicIds.FromUser( GetUserId(Input.Updated_ById) )
					}
				}
			}.Create();
		}
		
		// All three roles are tried even when an attorney id is absent; the frame from
		// CreateIfValid is nullable and is yielded as is, so the stream can carry null entries.
		if(FlagOptions.IsEnabled(Include_MatterParticipatingUser, false))
		{
			(string Role, string UserId)[] responsibleAttorneys =
			[
				(CustomFieldDefinitionPacketNames.ResponsibleAttorney, GetAttorneyId(Input.ResponsibleAttorney_Id)),
				(CustomFieldDefinitionPacketNames.OriginatingAttorney, GetAttorneyId(Input.OriginatingAttorney_Id)),
				(CustomFieldDefinitionPacketNames.BillingAttorney, GetAttorneyId(Input.BillingAttorney_Id))
			];

			for (int i = 0; i < responsibleAttorneys.Length; i++)
			{
				(string Role, string UserId) = responsibleAttorneys[i];
				
				// The id joins the matter id with the role name, so each matter gets at most one
				// participant id per role; for matter "M1" the billing role gives
				// AggregateId("M1", BillingAttorney).
				Frame< MatterParticipatingEntityPacket >? packet = new Frame< MatterParticipatingEntityPacket >()
				{
					Original =
					{
						Id = Frame.AggregateId
						(
							id,
							Role
						),
						Matter =
						{
							Id = id
						},
						Participant =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = UserId,
							Role = Role
						}
					}
				}.CreateIfValid();
				
				yield return packet;
			}
		}

		// Billing comments and notes both number their display orders from 1, so the subject is
		// what keeps their ids apart: slot 1 of each gives AggregateId(id, "Billing Reminder",
		// "1") versus AggregateId(id, "Note", "1").
		if(FlagOptions.IsEnabled(Include_MatterNote, false))
		{
			(int DisplayOrder, string Subject, string? Text)[] notes =
			[
				( 1, "Billing Reminder", Input.Billing_Comment_1 ),
				( 2, "Billing Reminder", Input.Billing_Comment_2 ),
				( 3, "Billing Reminder", Input.Billing_Comment_3 ),
				( 4, "Billing Reminder", Input.Billing_Comment_4 ),
				( 5, "Billing Reminder", Input.Billing_Comment_5 ),
				( 6, "Billing Reminder", Input.Billing_Comment_6 ),
				( 1, "Note", Input.Note_1 ),
				( 2, "Note", Input.Note_2 ),
				( 3, "Note", Input.Note_3 ),
				( 4, "Note", Input.Note_4 ),
			];

			for (int i = 0; i < notes.Length; i++)
			{
				(int DisplayOrder, string Subject, string? Text) = notes[i];

				// An empty or null slot still builds a frame, with subject "Untitled" and a
				// description made from the missing text, and CreateIfValid decides whether it
				// comes out. Parent links the note to the matter by its id and the MatterPacket
				// table name.
				Frame< NotePacket >? packet = new Frame< NotePacket >
				{
					Original =
					{
						Id = Frame.AggregateId
						(
							id,
							Subject,
							DisplayOrder.ToString()
						),
						DisplayOrder = DisplayOrder,
						Subject = Text.IsNotNullOrEmpty() ? Subject : "Untitled",
						Description = TextMember.FromText( Text ),
						Parent = PolymorphicIds.From
						(
							Id: id,
							Type: parentTableName
						)
					}
				}.CreateIfValid();
				
				yield return packet;
			}
		}
	}
}

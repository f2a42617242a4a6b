/*
 * Turns one Matter record into a lazily yielded stream of packet frames, each kind gated by its
 * own include switch. It yields the matter packet itself, custom field values for notes and
 * primary point of contact, participants from the bill-to record, a rate class assignment and an
 * office link. Every child packet is keyed or parented from the matter's string Id, so each one
 * points back to the matter packet.
 */
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using System;
using System.Collections.Generic;

namespace UniversalMigrator.Extract.Juris.Agents;

using Pks = MigrationDbContextTables;


internal class MatterAgent : Agent<Matter, Include_Any>
{
	public required Include_Matter                       Include_Matter                       { protected get; init; }
	public required Include_MatterCustomFieldValue       Include_MatterCustomFieldValue       { protected get; init; }
	public required Include_MatterParticipatingContact   Include_MatterParticipatingContact   { protected get; init; }
	public required Include_MatterParticipatingUser      Include_MatterParticipatingUser      { protected get; init; }
	public required Include_RateClassAssignedToMatter    Include_RateClassAssignedToMatter    { protected get; init; }
	public required Include_OfficeParticipatingMatter     Include_OfficeParticipatingMatter    { protected get; init; }

	public required BillToCache BillTo { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
	{
		// Textual form of the matter id, reused as the key that ties every packet below to this
		// matter.
		var                 Id       =     $"{Input.Id}";
		string              PacketPk = Pks.MatterPacket;
		
		// Open and FinalBillSent stages map to Active, while Closed, ReadyToPurge and any other
		// stage map to Archived. Date_Closed becomes null when the converted close time equals the
		// converted open time. Date_Opened reuses the Opened variable bound inside that same
		// expression.
		if (Include_Matter.IsEnabled())
			yield return new Frame<MatterPacket>
			{
				Original =
				{
					Status = Input.Stage switch
					{
						MatterStage.Open              => PacketStatus.Active,
						MatterStage.FinalBillSent     => PacketStatus.Active,
						MatterStage.Closed            => PacketStatus.Archived,
						MatterStage.ReadyToPurge      => PacketStatus.Archived,
						_                             => PacketStatus.Archived,
					},
					Id            = Id,
					ReferenceCode = Input.MatterCode,
                    Subject       = Input.Subject,
					Description   = Input.Description,
					Date_Closed   = Input.Closed_At_Local.WithTimeZone(TargetTimeZone.Value) is var Closed && Input.Opened_At_Local.WithTimeZone(TargetTimeZone.Value) is var Opened && Closed == Opened ? null : Closed,
					Date_Opened   = Opened,
					ClientContact =
					{
						Id        = $"{Input.ContactId}",
					},
					PracticeArea  =
					{
						Id        = Input.PracticeAreaId,
					},
					Created =
                    {
						At = Input.Opened_At_Local.WithTimeZone(TargetTimeZone.Value),
					},
				},
			}
			.Create();
		
		// Yields one frame per pair, Special_Note and PrimaryPointOfContact_Name. Each Id combines
		// matter id, packet key and field name, so it is distinct per matter and field.
		if (Include_MatterCustomFieldValue.IsEnabled())
			foreach (var (Name, Value) in new[]
			{
				(CustomFieldDefinitionPacketNames.Special_Note, Input.Notes),
				(CustomFieldDefinitionPacketNames.PrimaryPointOfContact_Name, Input.PrimaryPointOfContact_Name),
			})
				yield return new Frame<CustomFieldValuePacket>
				{
					Original =
					{
						Id                     = Frame.AggregateId(Id, PacketPk, Name),
						Value = Value,
						Parent                 = PolymorphicIds.From(Id, PacketPk),
						CustomFieldDefinition  =
						{
							Id = GetStaticCustomFieldDefinitionId(PacketPk, Name),
						},
					},
				}
				.CreateIfValid();

		// Runs only when BillToId is found in the cache. Responsible attorney falls back to the
		// billing attorney when it is null. The billing recipient is flagged for inclusion only
		// when its contact differs from the matter's client contact.
		if (BillTo.ById.TryGetValue(Input.BillToId) is { } BillTo1)
		foreach (var (Pk, Fk, Role, Include1) in new []
		{
			(Pks.UserPacket   , $"{BillTo1.BillingAttorneyId}"                                              , CustomFieldDefinitionPacketNames.BillingAttorney    , true),
			(Pks.UserPacket   , $"{BillTo1.ResponsibleAttorneyId ?? BillTo1.BillingAttorneyId}"             , CustomFieldDefinitionPacketNames.ResponsibleAttorney, true),
			(Pks.ContactPacket, $"{BillTo1.ContactId}"                                                      , CustomFieldDefinitionPacketNames.BillingRecipient   , BillTo1.ContactId != Input.ContactId),
		})
		{
			// A row is skipped unless the contact or user participation include accepts its packet
			// key, and also skipped when its own flag is false.
			if (!(Include_MatterParticipatingContact.Includes_Child(Pk) || Include_MatterParticipatingUser.Includes_Child(Pk)) || !Include1) continue;
			
			// The Id is built from matter id and role, giving at most one participant packet per
			// role per matter.
			yield return new Frame<MatterParticipatingEntityPacket>
			{
				Original =
				{
					Id            = Frame.AggregateId(Id, Role),
					Matter =
					{
						Id            = Id,
					},
					Participant =
					{
						Type              = Pk,
						Id                = Fk,
						Role              = Role,
					},
				},
			}
			.CreateIfValid();
		}

		// Reuses the matter id unchanged as the assignment Id, so there is one rate class
		// assignment per matter.
		if (Include_RateClassAssignedToMatter.IsEnabled())
			yield return new Frame<RateClassAssignedToEntityPacket>
			{
				Original =
				{
					Id                    = Id,
					RateClass =
					{
						Id                  = Input.RateClassId,
					},
					AssignedTo            = PolymorphicIds.From(Id, Pks.MatterPacket),
				},
			}
			.Create();
		
		// The Id combines packet key and matter id. The office id comes from GetOfficeId applied
		// to the source OfficeId.
		if (Include_OfficeParticipatingMatter.IsEnabled())
			yield return new Frame<OfficeParticipatingEntityPacket>
			{
				Original =
				{
					Id            = Frame.AggregateId(PacketPk, Id),
					Office =
					{
						Id            = GetOfficeId(Input.OfficeId),
					},
					Participant =
					{
						Type          = PacketPk,
						Id            = Id,
					},
				},
			}
			.CreateIfValid();
	}
}

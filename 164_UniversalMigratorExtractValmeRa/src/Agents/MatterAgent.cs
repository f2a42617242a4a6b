/*
 * Turns each client matter from the matter cache into migration packets. The output is one matter
 * packet, four participant packets and ten custom field value packets, and each group is
 * controlled by its own include switch. The matter's migration id is worked out once. The same id
 * is then used as the prefix for every participant and custom-field value id, which ties all of a
 * matter's packets back to it. Frames are yielded lazily as an async stream. The matter frame goes
 * through Create, while the participant and custom-field frames go through CreateIfValid.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ValmeRa.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ValmeRa.Agents;

class MatterAgent : Agent<ClientMatter, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; init; }
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	public required PracticeAreaCache_ByReferenceCode PracticeAreas { protected get; init; }
	public required TimeKeeperCache_ByReferenceCode TimeKeepers { protected get; init; }
	public required ClientMatterCache Cache { protected get; init; }


	protected override async IAsyncEnumerable<object?> ConvertItemAsync(ClientMatter Input, QueryExtractorInputContext InputContext)
	{
		// Both ids are derived from the source record: the matter id from its numeric Id and the
		// client id from its reference code, so the client contact link needs no lookup here.
		string MatterId = GetMatterId(Input.Id);
		string ClientId = Get_ClientId(Input.ClientReferenceCode);

		string ContactPacketName = MigrationDbContextTables.ContactPacket;
		string MatterPacketName = MigrationDbContextTables.MatterPacket;

		if (Include_Matter.IsEnabled())
		{
			// Closed matters become Closed packets and all others Active. Dates are shifted into
			// the target time zone before being stored.
			PacketStatus Status = Input.IsClosed ? PacketStatus.Closed : PacketStatus.Active;
			string? PracticeAreaId = GetPracticeAreaId(PracticeAreas, Input.PracticeAreaReferenceCode);

			yield return new Frame<MatterPacket>()
			{
				Original =
				{
					Status = Status,
					Id = MatterId,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					Date_Closed = Input.DateClosed.WithTimeZone(TargetTimeZone.Value),
					Date_Opened = Input.DateOpened.WithTimeZone(TargetTimeZone.Value),
					ClientContact = { Id = ClientId },
					PracticeArea = { Id = PracticeAreaId },
				},
			}
			.Create();
		}

		// Each attorney slot is resolved to a user id through the time-keeper cache and paired
		// with the role name it fills. This gives four candidate participants per matter.
		if (Include_MatterParticipatingUser.IsEnabled())
		{
			(string UserId, string Role)[] Participants =
			[
				(GetTimeKeeperId(TimeKeepers, Input.OriginatingAttorneyTimeKeeperId),
					CustomFieldDefinitionPacketNames.OriginatingAttorney),

				(GetTimeKeeperId(TimeKeepers, Input.ManagingAttorneyTimeKeeperId),
					CustomFieldDefinitionPacketNames.CaseManager),

				(GetTimeKeeperId(TimeKeepers, Input.ResponsibleAttorneyTimeKeeperId),
					CustomFieldDefinitionPacketNames.ResponsibleAttorney),

				(GetTimeKeeperId(TimeKeepers, Input.ParalegalTimeKeeperId),
					CustomFieldDefinitionPacketNames.Paralegal),
			];

			foreach (var (UserId, Role) in Participants)
			{
				// Prefixing the matter id with the role gives each participant a stable id, so a
				// matter gets four distinct participant ids.
				string ParticipantId = Frame.PrefixId(MatterId, Role);

				yield return new Frame<MatterParticipatingEntityPacket>()
				{
					Original =
					{
						Id = ParticipantId,
						Matter = { Id = MatterId },
						Participant = { Type = MigrationDbContextTables.UserPacket, Id = UserId, Role = Role, },
					},
				}
				.CreateIfValid();
			}
		}

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			(string Preset, string NewValue)[] CustomFieldValues =
			[
				(Custom_Matter_DestructionDate, CustomFieldValuePacket.StringValue(Input.Custom_Matter_DestructionDate.WithTimeZone(TargetTimeZone.Value))),
				(Custom_Matter_GSTApplies, CustomFieldValuePacket.StringValue(Input.Custom_Matter_GSTApplies)),
				(CustomFieldDefinitionPacketNames.Intake_EstimatedValue, CustomFieldValuePacket.StringValue(Input.Custom_Matter_EstimatedValue)),
				(Custom_Matter_TaxProvince, GetTaxRegionPresetId(Input.Custom_Matter_TaxProvince)),
				(Custom_Matter_OpposingAttorney_PracticeArea, GetPracticeAreaId(PracticeAreas, Input.Custom_Matter_OpposingAttorney_PracticeArea)),
				(Custom_Matter_OpposingAttorney_Phone, Input.Custom_Matter_OpposingAttorney_Phone),
				(Custom_Matter_OpposingAttorney_PhoneExtension, Input.Custom_Matter_OpposingAttorney_PhoneExtension),
				(Custom_Matter_OpposingAttorney_FirmName, Input.Custom_Matter_OpposingAttorney_FirmName),
				(CustomFieldDefinitionPacketNames.OpposingAttorney_Name, Input.Custom_Matter_OpposingAttorney_AttorneyName),
				(CustomFieldDefinitionPacketNames.PrimaryPointOfContact_Name, Input.Custom_Matter_PrimaryContactName),
			];

			foreach (var (Preset, NewValue) in CustomFieldValues)
			{
				// Definitions are static and looked up by matter packet name and preset. The value
				// id combines the matter id with that definition id, so each matter has at most
				// one value per field.
				string CustomFieldDefinitionId = GetStaticCustomFieldDefinitionId(MatterPacketName, Preset);
				string CustomFieldValueId = Frame.PrefixId(MatterId, CustomFieldDefinitionId);

				yield return new Frame<CustomFieldValuePacket>()
				{
					Original =
					{
						Id = CustomFieldValueId,
						Value = NewValue,
						Parent = PolymorphicIds.From(MatterId, MatterPacketName),
						CustomFieldDefinition = { Id = CustomFieldDefinitionId },
					},
				}
				.CreateIfValid();
			}
		}
	}

	/// <summary>
	/// Matters are streamed directly from the injected cache.
	/// </summary>
	protected override IAsyncEnumerable<ClientMatter> GetItemsAsync(CancellationToken Token)
		=> Cache;
}

/*
 * Converts one legacy matter row into a stream of migration packets, each group emitted only when
 * its Include_ switch is enabled. The client contact is resolved once per matter and shared by the
 * matter packet and the intake participant link. The category packet and the Parent participation
 * packet use the same GetMatterCategoryId key, so the matter owns its category.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ProLaw.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ProLaw.Agents;

internal class MatterAgent : Agent<Matter, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }

	public required Include_MatterNote Include_MatterNote { protected get; init; }
	
	public required Include_MatterCategory Include_MatterCategory { protected get; init; }
	public required Include_MatterCategoryParticipatingMatter Include_MatterCategoryParticipatingMatter { protected get; init; }

	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
	
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; init; }

	public required MatterResolvedClient_ByMatterId Clients { protected get; init; }
	public required MatterCache_ByClientReferenceCode ClientReferenceCodes { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Matter Input, QueryExtractorInputContext InputContext)
	{
		var MatterId = Input.Id;
		var MatterTable = MigrationDbContextTables.MatterPacket;
		// Falls back to an id made from the IntakeContact name when the matter has no resolved
		// client entry, so the matter and its intake participant still reference a contact.
		var MatterParticipantId = Clients.ById.TryGetValue(MatterId)?.ContactId
			?? nameof(IntakeContact).ToDmId();

		if (Include_Matter.IsEnabled())
		{
			var it = new Frame<MatterPacket>();
			// If the legacy status text does not parse, the packet gets the default status value.
			it.Original.Status = PacketStatuses.Parse(Input.Status).GetValueOrDefault();
			it.Original.Id = MatterId;
			it.Original.ReferenceCode = Input.ReferenceCode;
			it.Original.Subject = Input.Subject;
			it.Original.Description = Input.Description;
			it.Original.Date_Opened = Input.Opened_At;
			it.Original.ClientContact.Id = MatterParticipantId;
			it.Original.MatterStage.Id = Input.Status;
			it.Original.PracticeArea.Id = Input.PracticeArea;
			yield return it.Create();
		}

		if (Include_MatterNote.IsEnabled())
		{
			var it = new Frame<NotePacket>();
			// The note id combines the matter table and matter id, so each matter yields at most
			// one note, parented back to that matter.
			it.Original.Id = Frame.AggregateId(MatterTable, Input.Id);
			it.Original.Description = TextMember.FromText(Input.Notes);
			it.Original.Parent = PolymorphicIds.From(Input.Id, MatterTable);
			yield return it.CreateIfValid();
		}

		if (Include_MatterCategory.IsEnabled())
		{
			var it = new Frame<MatterCategoryPacket>();
			// Each matter defines its own category, keyed by the matter id; the participation
			// packet below and MatterCategoryParticipantAgent reach it through the same key.
			it.Original.Id = GetMatterCategoryId(MatterId);
			it.Original.ReferenceCode = Input.ReferenceCode;
			it.Original.Description = Input.Description;
			yield return it.Create();
		}

		if (Include_MatterCategoryParticipatingMatter.IsEnabled())
		{
			var it = new Frame<MatterCategoryParticipatingEntityPacket>();
			it.Original.Id = GetMatterCategoryParticipantId(MatterId);
			it.Original.MatterCategory.Id = GetMatterCategoryId(MatterId);
			it.Original.Participant.Type = MatterTable;
			it.Original.Participant.Id = MatterId;
			// Marks this matter as the Parent of its own category; other matters join it as Child
			// entries in MatterCategoryParticipantAgent.
			it.Original.Participant.Kind = MatterCategoryParticipatingEntityPacketKind.Parent;
			yield return it.Create();
		}

		if (Include_MatterCustomFieldValue.IsEnabled())
			foreach (var (Prefix, Value) in new[]
			         {
				         (CustomFieldDefinitionPacketNames.External_ReferenceCode, Input.Client_ReferenceCode),
				         (CustomFieldDefinitionPacketNames.AlternateNumber1, Input.ReferenceCode_Matter1),
				         (CustomFieldDefinitionPacketNames.AlternateNumber2, Input.ReferenceCode_Matter2),
				         (CustomFieldDefinitionPacketNames.Client_Name, Input.Client_Name)
			         })
			{
				var it = new Frame<CustomFieldValuePacket>();
				// The value id combines matter id, table and field prefix, while the definition id
				// below uses only table and prefix, so all matters share one definition per field.
				it.Original.Id = Frame.AggregateId(MatterId, MatterTable, Prefix);
				it.Original.Value = Value;
				it.Original.Parent = PolymorphicIds.From(MatterId, MatterTable);
				it.Original.CustomFieldDefinition.Id = Frame.AggregateId(MatterTable, Prefix);
				yield return it.CreateIfValid();
			}

		if (Include_MatterParticipatingContact.IsEnabled())
			foreach (var (ParticipantRole, ParticipantId) in new[]
			         {
				         (nameof(IntakeContact).ToDmsId(), MatterParticipantId),
				         (nameof(Client).ToDmsId(), GetDmsClientId(Input.Client_ReferenceCode))
			         })
			{
				var it = new Frame<MatterParticipatingEntityPacket>();
				// Both participant links carry LocalOnly, unlike the matter packet, whose status
				// comes from the source row.
				it.Original.Status = PacketStatus.LocalOnly;
				// Joining matter, role and contact means the intake and client links of one matter
				// get separate ids even when both point at the same contact.
				it.Original.Id = Frame.AggregateId(MatterId, ParticipantRole, ParticipantId);
				it.Original.Matter.Id = MatterId;
				it.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
				it.Original.Participant.Id = ParticipantId;
				it.Original.Participant.Role = ParticipantRole;
				yield return it.CreateIfValid();
			}
	}
}

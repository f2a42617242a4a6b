using JetBrains.Annotations;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class MatterParticipatingInsurerAgent : Agent<MatterParticipatingInsurer, Include_Any>
{
	[UsedImplicitly]
	public required Include_MatterParticipatingContact Include_MatterParticipatingContact
	{
		protected get;
		init;
	}

	[UsedImplicitly]
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterParticipatingInsurer Input, QueryExtractorInputContext InputContext)
	{
		var LegacyId = GetMatterParticipatingInsurerId(Input.Id);
		var MatterId = GetMatterId(Input.Matter_Id);

		if (Include_MatterParticipatingContact.IsEnabled())
		{
			// Each tuple pairs a role with its contact; the role labels the participant and also
			// serves as the id suffix.
			var ParticipantsAndRoles =
				new[]
				{
					(Role: Matter_ParticpantRole_Adjuster, GetContactId(Input.Adjuster_Id)),
					(Role: Matter_ParticpantRole_Insured, GetContactId(Input.Insured_Id)),
					(Role: Matter_ParticpantRole_Insurer, GetContactId(Input.Insurer_Id)),
				};

			foreach (var (Role, ParticipantId) in ParticipantsAndRoles)
			{
				// The suffix here is the role rather than a number, so the three ids stay distinct
				// because the three roles differ. No DisplayOrder is set, unlike in the medical
				// agent.
				var Id = Frame.PrefixId(LegacyId, Role);

				Frame<MatterParticipatingEntityPacket> Frame_Participant = new()
				{
					Original =
					{
						Id = Id,
						Matter = { Id = MatterId },
						Participant =
						{
							Type = MigrationDbContextTables.ContactPacket,
							Id = ParticipantId,
							Role = Role,
						},
					},
					Source =
					{
						Content = SerializeToString(Input.Raw_Content),
					},
				};

				yield return Frame_Participant.CreateIfValid();
			}
		}

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			// One value per row: the policy number, stored under the static matter custom field
			// definition and parented to the same matter as the participants.
			Frame<CustomFieldValuePacket> Frame_CustomFieldValue = new()
			{
				Original =
				{
					Id = LegacyId,
					Value = Input.Custom_Matter_PolicyNumber,
					Parent = PolymorphicIds.From(MatterId, MigrationDbContextTables.MatterPacket),
					CustomFieldDefinition =
					{
						Id = GetStaticCustomFieldDefinitionId(MigrationDbContextTables.MatterPacket, Custom_Matter_PolicyNumber),
					},
				},
			};

			yield return Frame_CustomFieldValue.CreateIfValid();
		}
	}
}

/*
 * Converts each archived matter from the Matters cache into migration packets: the matter itself,
 * its office participation, a note and custom field values, each group emitted only when its
 * Include option is enabled in FlagOptions. Every packet is keyed on, or points back to, the id
 * derived from the source matter id, using the MatterPacket table as the participant type.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PartnerForWindows.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PartnerForWindows.Agents;

internal class MatterArchivedAgent : Agent<MatterArchived, Include_Any>
{
	public required Include_Matter Include_Matter { protected get; init; }

	public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }

	public required Include_MatterNote Include_MatterNote { protected get; init; }

	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	public required ContactCache Contacts { protected get; init; }

	public required MatterArchivedCache Matters { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterArchived Input, QueryExtractorInputContext InputContext)
	{
		// The same derived id keys the matter, its office participation and its note, and prefixes
		// each custom field value id.
		var matterId = GetMatterArchivedId(Input.Id);
		// Also serves as the parent type for the note and custom values and as the key for looking
		// up static custom field definitions.
		var participantType = MigrationDbContextTables.MatterPacket;
		if (FlagOptions.IsEnabled(Include_Matter))
		{
			// The matter's own reference code wins; the client's code from the contact cache is
			// used only when it is blank, and a client not found in the cache leaves it blank.
			var matterClientId = Input.ReferenceCode;
			if (matterClientId.IsBlank())
			{
				var client = Contacts.ByIds[Input.ClientId].FirstOrDefault();
				if (client != null)
					matterClientId = client.ReferenceCode;
			}

			// Blank parts are dropped before joining, so with no client code the reference is
			// built from the matter number alone.
			var matterReferenceCode = new[] { matterClientId, $"{Input.MatterNumber}" }.WhereIsNotBlank().JoinDash(1);
			var contactId = GetContactId(Input.ClientId);
			yield return
				new Frame<MatterPacket>
				{
					Original =
					{
						Status = PacketStatus.Archived,
						Id = matterId,
						DisplayOrder = Input.MatterNumber,
						ReferenceCode = matterReferenceCode,
						Subject = Input.Description,
						Date_Closed = Input.Archived_At.WithTimeZone(TargetTimeZone.Value),
						ClientContact = { Id = contactId },
						PracticeArea = { Id = GetPracticeAreaIdFromArchivedMatter(Input.PracticeArea) },
						Created = { At = Input.Created_At.WithTimeZone(TargetTimeZone.Value) },
						Updated = { At = Input.Updated_At.WithTimeZone(TargetTimeZone.Value) }
					}
				}.Create();
		}

		if (FlagOptions.IsEnabled(Include_OfficeParticipatingMatter))
		{
			yield return
				new Frame<OfficeParticipatingEntityPacket>
				{
					Original =
					{
						Id = matterId,
						Office = { Id = GetBranchIdFromArchivedMatter(Input.Branch) },
						Participant =
						{
							Type = participantType,
							Id = matterId
						},
					}
				}.Create();
		}

		// The note uses CreateIfValid rather than Create, so its validity check decides whether a
		// packet is produced.
		if (FlagOptions.IsEnabled(Include_MatterNote))
		{
			yield return
				new Frame<NotePacket>
				{
					Original =
					{
						Id = matterId,
						Description = TextMember.FromText(Input.Notes),
						Parent = PolymorphicIds.From(matterId, participantType)
					}
				}.CreateIfValid();
		}

		// Seven correspondence fields are sent as string values, while the status field carries an
		// id mapped from the archived matter's custom status.
		if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
		{
			(string FieldName, string AttributeValue)[] matterCustomFields =
			[
				(CustomMatter_CorrAttentionTo, CustomFieldValuePacket.StringValue(Input.CustomMatter_CorrAttentionTo)),
				(CustomMatter_CorrAddress1, CustomFieldValuePacket.StringValue(Input.CustomMatter_CorrAddress1)),
				(CustomMatter_CorrAddress2, CustomFieldValuePacket.StringValue(Input.CustomMatter_CorrAddress2)),
				(CustomMatter_CorrAddress3, CustomFieldValuePacket.StringValue(Input.CustomMatter_CorrAddress3)),
				(CustomMatter_CorrAddress4, CustomFieldValuePacket.StringValue(Input.CustomMatter_CorrAddress4)),
				(CustomMatter_CorrPostcode, CustomFieldValuePacket.StringValue(Input.CustomMatter_CorrPostcode)),
				(CustomMatter_CorrDx, CustomFieldValuePacket.StringValue(Input.CustomMatter_CorrDx)),
				(CustomFieldDefinitionPacketNames.Custom_Status, GetCustomStatusIdFromArchivedMatter(Input.CustomStatus))
			];

			foreach (var (FieldName, AttributeValue) in matterCustomFields)
			{
				// The value id is the matter id prefixed with the definition id, giving one value
				// id per field per matter.
				var customFieldDefinitionId = GetStaticCustomFieldDefinitionId(participantType, FieldName);
				var customFieldId = matterId.PrefixId(customFieldDefinitionId);
				yield return
					new Frame<CustomFieldValuePacket>
					{
						Original =
						{
							Id = customFieldId,
							Value = AttributeValue,
							Parent = PolymorphicIds.From(matterId, participantType),
							CustomFieldDefinition = { Id = customFieldDefinitionId }
						}
					}.CreateIfValid();
			}
		}
	}

	/// <summary>
	/// Items are the archived matters held in the cache.
	/// </summary>
	protected override IAsyncEnumerable<MatterArchived> GetItemsAsync(CancellationToken Token)
		=> Matters;
}

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MireLia.Agents;

/// <summary>
/// Yields the definitions of the matter custom fields whose values the matter agent writes; they
/// are fixed, not read from the legacy database.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any>
{
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		(string Subject, string Kind)[] Fields =
		[
			(CustomFieldDefinitionPacketNames.Referral_Source, CustomFieldDefinitionPacketKind.TextLine),
			(CustomField_RetClass, CustomFieldDefinitionPacketKind.TextLine),
			(CustomField_Date_Assigned, CustomFieldDefinitionPacketKind.Date),
			(CustomField_Date_Reviewed, CustomFieldDefinitionPacketKind.Date),
			(CustomFieldDefinitionPacketNames.Incident_Date, CustomFieldDefinitionPacketKind.Date),
			(CustomFieldDefinitionPacketNames.Filed_Date, CustomFieldDefinitionPacketKind.Date),
			(CustomField_Date_Served, CustomFieldDefinitionPacketKind.Date),
			(CustomFieldDefinitionPacketNames.Incident_Location, CustomFieldDefinitionPacketKind.TextLine),
		];

		if (!Include_MatterCustomFieldDefinition.Includes_Parent(MigrationDbContextTables.MatterPacket))
			yield break;

		// The id is the field's name, as the matter agent's values name their definition.
		foreach (var (Subject, Kind) in Fields)
			yield return new Frame<CustomFieldDefinitionPacket>
			{
				Original =
				{
					Id = Subject,
					Kind = Kind,
					Subject = Subject,
					Parent = { Type = MigrationDbContextTables.MatterPacket },
				},
			}.CreateIfValid();
	}
}

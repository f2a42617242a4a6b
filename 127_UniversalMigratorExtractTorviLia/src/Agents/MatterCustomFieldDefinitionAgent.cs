namespace UniversalMigrator.Extract.TorviLia.Agents;

/// <summary>
/// Turns one custom field of the source into a matter custom field definition, under the id that
/// the preset and value agents give its presets and values.
/// </summary>
internal class MatterCustomFieldDefinitionAgent : Agent<CustomFieldDefinition, Include_Any>
{
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	public required CustomFieldTypeCache CustomFieldTypes { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinition Input, QueryExtractorInputContext InputContext)
	{
		var Id = GetMatterCustomFieldDefinitionId(CustomOptionDefinitions.CustomFieldDefinitionName, Input.Id);

		if (Include_MatterCustomFieldDefinition.IsEnabled())
		{
			// The field's type gives its kind; a field whose type is not known holds a line of text.
			var Kind = (CustomFieldTypes.ById.TryGetValue(Input.Id, out var Type) ? Type.Kind : CustomFieldKind.Unknown) switch
			{
				CustomFieldKind.Picklist => MigrationDbContextTables.CustomFieldPresetPacket,
				CustomFieldKind.Date => CustomFieldDefinitionPacketKind.Date,
				CustomFieldKind.Numeric => CustomFieldDefinitionPacketKind.Number,
				_ => CustomFieldDefinitionPacketKind.TextLine,
			};

			yield return new Frame<CustomFieldDefinitionPacket>
			{
				Original =
				{
					// An inactive field is kept, archived.
					Status = Input.IsActive ? PacketStatus.Active : PacketStatus.Archived,
					Id = Id,
					Subject = Input.Subject,
					Kind = Kind,
					Required = Input.IsRequired,
					Parent = { Type = MigrationDbContextTables.MatterPacket },
				}
			}.CreateIfValid();
		}
	}
}

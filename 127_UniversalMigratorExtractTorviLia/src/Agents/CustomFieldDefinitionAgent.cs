namespace UniversalMigrator.Extract.TorviLia.Agents;

/// <summary>
/// Turns the custom fields that are assigned to clients into contact custom field definitions; the
/// client agent writes their values under the same ids.
/// </summary>
internal class CustomFieldDefinitionAgent : Agent<CustomFieldDefinitionAssignment, Include_Any>
{
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	public required CustomFieldDefinitionAssignmentCache CustomFieldAssignments { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinitionAssignment Input, QueryExtractorInputContext InputContext)
	{
		if (Include_ContactCustomFieldDefinition.IsEnabled())
		{
			// A field whose presets come from an option list is a pick list; one that names a user
			// refers to users; any other holds a line of text.
			var Kind = Input.Preset_Kind switch
			{
				CustomFieldPresetKind.CustomOptionDefinition or CustomFieldPresetKind.StandardOptionDefinition => MigrationDbContextTables.CustomFieldPresetPacket,
				CustomFieldPresetKind.User => MigrationDbContextTables.UserPacket,
				_ => CustomFieldDefinitionPacketKind.TextLine,
			};

			yield return new Frame<CustomFieldDefinitionPacket>
			{
				Original =
				{
					Id = Frame.AggregateId(Input.Id.Custom_Field_ID, Input.Id.Parent_Column),
					Subject = Input.Subject.IsNotBlank() ? Input.Subject : Input.Parent_Column,
					Kind = Kind,
					Parent = { Type = MigrationDbContextTables.ContactPacket },
				},
				Source =
				{
					Content = SerializeToString(Input)
				}
			}.CreateIfValid();
		}
	}

	/// <summary>
	/// Only the fields assigned to clients are read, from the cache that the client agent reads.
	/// </summary>
	protected override IAsyncEnumerable<CustomFieldDefinitionAssignment> GetItemsAsync(CancellationToken Token) =>
		CustomFieldAssignments.Values.Where(x => x.Parent_Type == CustomFieldParentType.Client).ToAsyncEnumerable();
}

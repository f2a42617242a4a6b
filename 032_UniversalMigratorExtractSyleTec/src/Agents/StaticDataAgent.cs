namespace UniversalMigrator.Extract.SyleTec.Agents;

/// <summary>
/// The fixed custom fields that the other agents fill: a contact's employer, job title, gender and
/// nickname, and a user's department. Gender and department take their choices from their tables.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_Any>
{
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

	public required Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		// The items are built packets already.
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		(string Parent, string Name, string Kind)[] Fields =
		[
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Job_Title, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Gender, CustomFieldDefinitionPacketKind.DropDown),
			(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_Nickname, CustomFieldDefinitionPacketKind.TextLine),
			(MigrationDbContextTables.UserPacket, CustomFieldDefinitionPacketNames.Department, CustomFieldDefinitionPacketKind.DropDown),
		];

		foreach (var (Parent, Name, Kind) in Fields)
		{
			if (Include_ContactCustomFieldDefinition.Includes_Parent(Parent) || Include_UserCustomFieldDefinition.Includes_Parent(Parent))
				yield return new Frame<CustomFieldDefinitionPacket>
				{
					Original =
					{
						Id = Name,
						Kind = Kind,
						Subject = Name,
						Parent = { Type = Parent },
					},
				}
				.Create();
		}
	}
}

using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tallerel.Agents;

/// <summary>
/// Emits the definitions of the contacts' built-in fields, whose values the contact agent writes
/// under the definitions' names.
/// </summary>
internal class StaticDataAgent : Agent<object, Include_ContactCustomFieldDefinition>
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext, AgentContext AgentContext)
	{
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		(string Name, string Kind)[] Definitions =
		[
			(CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
			(CustomFieldDefinitionPacketNames.Death_Date, CustomFieldDefinitionPacketKind.Date),
			(CustomFieldDefinitionPacketNames.Death_IsDeceased, CustomFieldDefinitionPacketKind.CheckBox),
			(CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketKind.TextLine),
			(CustomFieldDefinitionPacketNames.Name_Nickname, CustomFieldDefinitionPacketKind.TextLine),
		];

		foreach (var (Name, Kind) in Definitions)
		{
			// The id is the name itself, as the contact agent's values point at it.
			yield return new Frame<CustomFieldDefinitionPacket>
			{
				Original =
				{
					Id = Name,
					Kind = Kind,
					Subject = Name,
					Parent = { Type = MigrationDbContextTables.ContactPacket },
				},
			}.Create();
		}
	}
}

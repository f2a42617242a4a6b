/*
 * Emits two fixed custom field definition packets for contacts, job title and employer name, as
 * static data, while conversion passes each item through unchanged.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.GoldMine.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.GoldMine.Agents;

class StaticDataAgent : Agent<object, Include_Any>
{
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

	// ConvertItemAsync
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	// GetItemsAsync
	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		(string QueryName, string Name, string Kind)[] node = [(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Job_Title, CustomFieldDefinitionPacketKind.TextLine)
															  ,(MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketKind.TextLine)];
		foreach((var queryName, var name, var kind) in node)
		{
			// A packet is yielded only when the include settings cover its parent query, so with
			// contacts excluded nothing is produced.
			if (Include_ContactCustomFieldDefinition.Includes_Parent(queryName))
			{
				// Id and Subject both take the field name, and the parent type is the query name.
				var itemSource = new Frame<CustomFieldDefinitionPacket>
				{
					Original =
					{
						Id = name,
						Kind = kind,
						Subject = name,
						Parent =
						{
							Type = queryName,
						},
					},
				}.Create();
				yield return itemSource;
			}
		}
	}
}

/*
 * Emits a fixed set of contact custom-field definitions instead of reading PST content.
 * GetItemsAsync builds one frame per definition that the injected include rule allows, and
 * ConvertItemAsync returns its input unchanged.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using System.Collections.Immutable;
using System.Collections.Concurrent;
using Independentsoft.Pst;

namespace UniversalMigrator.Extract.Pst.Agents;

internal class StaticDataAgent : Agent<object, Include_Any>
{
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
	{
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		// Each tuple holds status, parent table, field name and value kind, and the array order
		// sets the output order.
		var personCustomDefinitions =
			new[]
			{
				(PacketStatus.Normal, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Marriage_Date, CustomFieldDefinitionPacketKind.Date),
				(PacketStatus.Normal, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Assistant_Name, CustomFieldDefinitionPacketKind.TextLine),
				(PacketStatus.Normal, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
				(PacketStatus.Normal, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketKind.TextLine),
			};
		foreach ((var status, var parentType, var subject, var kind) in personCustomDefinitions)
		{
			// All four definitions share the contact parent, so this check yields either all of
			// them or none.
			if (!Include_ContactCustomFieldDefinition.Includes_Parent(parentType)) continue;
			// The id is computed from the parent type and field name only, and Create finishes the
			// frame before it is yielded.
			var model =
				new Frame<CustomFieldDefinitionPacket>
				{
					Original =
					{
						Status = status,
						Id = Frame.AggregateId(parentType, subject),
						Kind = kind,
						Subject = subject,
						Parent = { Type = parentType },
					},
				}.Create();
			yield return model;
		}
	}
}

/*
 * Emits the fixed custom field definitions for vendor contacts. GetItemsAsync builds one
 * CustomFieldDefinitionPacket frame per entry in the Definitions table, and ConvertItemAsync hands
 * each frame on unchanged.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Elite.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Elite.Agents;

class VendorContactCustomFieldDefinitionAgent : Agent<Frame, Include_Any> 
{
	protected override async IAsyncEnumerable<object> ConvertItemAsync
		(Frame Input, QueryExtractorInputContext InputContext)
	{
		// Items arrive from GetItemsAsync as finished frames, so each one is yielded once, as is.
		yield return Input;
	}
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	protected override async IAsyncEnumerable<Frame> GetItemsAsync(CancellationToken Token)
	{
		// When this include is disabled, the sequence is empty.
		if (Include_ContactCustomFieldDefinition.IsEnabled())
		{
			(string Id, string Kind, string ParentType)[] Definitions = [
				(VendorContactCustomFieldDefinitions.TIN, CustomFieldDefinitionPacketKind.TextLine, MigrationDbContextTables.ContactPacket),
				(VendorContactCustomFieldDefinitions.Status_1099, CustomFieldDefinitionPacketKind.TextLine, MigrationDbContextTables.ContactPacket)
			];

			foreach ((string Id, string Kind, string ParentType) Definition in Definitions)
			{
				Frame<CustomFieldDefinitionPacket> Output = new();

				Output.Original.Id = Definition.Id;
				Output.Original.Kind = Definition.Kind;
				// Subject reuses the id, so each definition is labelled by its constant, for
				// example Status_1099.
				Output.Original.Subject = Definition.Id;
				Output.Original.Parent.Type = Definition.ParentType;

				yield return Output.Create();
			}
		}
	}
}

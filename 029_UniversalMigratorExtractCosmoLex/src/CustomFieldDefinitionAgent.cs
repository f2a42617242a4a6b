/*
 * Turns each custom field definition record into up to two kinds of output: a definition packet,
 * and one preset packet per list item. The record's resource type decides its parent table, and
 * each include pair is checked against that parent. The definition check and the preset check are
 * independent, so one record can yield a definition, its presets, both, or nothing. GetItemsAsync
 * gives the base class the cached query as the item source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Common.CosmoLex.Agents;
using UniversalMigrator.Connectivity;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

internal class CustomFieldDefinitionAgent
: Agent<CustomFieldDefinitionJson, Include_Any>
{
public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }
public required CustomFieldDefinitionApiQuery Cache { protected get; init; }

protected override async IAsyncEnumerable<object> ConvertItemAsync (CustomFieldDefinitionJson Input, QueryExtractorInputContext InputContext)
{
var Id = $"{Input.Id}";
// Only contact and matter resources map to a parent table name. Any other resource type gives an
// empty string, which is still passed to every Includes_Parent check below.
var ParentType = Input.ResourceType switch
{
CustomFieldParentType.Contacts => MigrationDbContextTables.ContactPacket,
CustomFieldParentType.Matters => MigrationDbContextTables.MatterPacket,
_ => string.Empty,
};
if (
	Include_ContactCustomFieldDefinition.Includes_Parent(ParentType) ||
	Include_MatterCustomFieldDefinition.Includes_Parent(ParentType))
{
	// Renderers that point at other records (contact category, presets, contact id) get the name
	// of that target table as their kind. Value renderers get a plain kind instead, so TextUrl is
	// stored as TextLine. An unrecognized renderer gives Unknown.
	var Kind = CustomFieldDefinitionRenderers.Parse(Input.Renderer) switch
	{
		CustomFieldDefinitionRenderer.DropdownContactCategory =>
			MigrationDbContextTables.ContactCategoryPacket,

		CustomFieldDefinitionRenderer.TextArea =>
			CustomFieldDefinitionPacketKind.TextArea,

		CustomFieldDefinitionRenderer.TextUrl =>
			CustomFieldDefinitionPacketKind.TextLine,

		CustomFieldDefinitionRenderer.DropdownPreset =>
			MigrationDbContextTables.CustomFieldPresetPacket,

		CustomFieldDefinitionRenderer.Date =>
			CustomFieldDefinitionPacketKind.Date,

		CustomFieldDefinitionRenderer.Money =>
			CustomFieldDefinitionPacketKind.Money,

		CustomFieldDefinitionRenderer.Number =>
			CustomFieldDefinitionPacketKind.Number,

		CustomFieldDefinitionRenderer.TextLinePreset =>
			MigrationDbContextTables.CustomFieldPresetPacket,

		CustomFieldDefinitionRenderer.TextLineContactId =>
			MigrationDbContextTables.ContactPacket,

		_ => CustomFieldDefinitionPacketKind.Unknown,
	};
	// Inactive definitions are still emitted, with status Unavailable rather than skipped.
	var Original = new Frame<CustomFieldDefinitionPacket>{
		Original = {
			Status = Input.Active ? PacketStatus.Available : PacketStatus.Unavailable,
			Id = Id,
			Kind = Kind,
			ReferenceCode = Input.Field ?? string.Empty,
			Subject = Input.Label ?? string.Empty,
			Description = Input.Description ?? string.Empty,
			Required = Input.Required,
			Parent = {Type = ParentType},
		},
		Source = {Content = Serialize(Input)}
	}.Create();
	yield return Original;
}

if (
	Include_ContactCustomFieldPreset.Includes_Parent(ParentType) ||
	Include_MatterCustomFieldPreset.Includes_Parent(ParentType))
{
	// Presets are emitted even when the definition packet above was not.
	foreach (var Item in Input.ListItems.EmptyIfNull())
	{
		// Unlike the definition packet, preset packets carry no serialized source content. They
		// link back to their definition only through its id.
		var Original = new Frame<CustomFieldPresetPacket>{
			Original = {
				Id = Frame.AggregateId([Id, Item.Id ?? string.Empty]),
				Subject = Item.Label ?? string.Empty,
				CustomFieldDefinition = {
					Id = $"{Input.Id}",
				},
			},
		}.Create();
		yield return Original;
	}
}
}

protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetItemsAsync (CancellationToken Token)
	=> Cache;
}

/*
 * Emits custom field definition and preset packets for a fixed set of tenant picklist categories
 * rather than reading them from a query. For each table entry, GetItemsAsync may yield one
 * definition packet and then one preset packet per cached picklist item in that category, and the
 * presets reference that definition by id. ConvertItemAsync yields its input unchanged.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BelriNix.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BelriNix.Agents;

class CustomPicklistAgent
	: Agent<object, Include_Any>
{
	/// <summary>Each tenant category semantically matching a legacy Custom category.</summary>
	static readonly (string Name, string CategoryId, string Parent)[] Vanilla =
	[
		(CustomFieldDefinitionPacketNames.Ethnicity, PicklistItemCategoryIds.Ethnicity, MigrationDbContextTables.ContactPacket),
		(CustomFieldDefinitionPacketNames.Gender, PicklistItemCategoryIds.Gender, MigrationDbContextTables.ContactPacket),
		(CustomFieldDefinitionPacketNames.Generation, PicklistItemCategoryIds.Generation, MigrationDbContextTables.ContactPacket),
		(CustomFieldDefinitionPacketNames.Marriage_Status, PicklistItemCategoryIds.MaritalStatus, MigrationDbContextTables.ContactPacket),
		(CustomFieldDefinitionPacketNames.ClosedReason, PicklistItemCategoryIds.ClosedReason, MigrationDbContextTables.MatterPacket),
	];


	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition
	{ protected get; init; }

	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset
	{ protected get; init; }

	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition
	{ protected get; init; }

	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset
	{ protected get; init; }


	public required PicklistItemCache_ByParentType Cache
	{ protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		object Input,
		QueryExtractorInputContext InputContext)
	{
		// Items are already finished packets, so conversion only forwards them.
		yield return Input;
	}


	protected override async IAsyncEnumerable<object> GetItemsAsync(
		CancellationToken Token)
	{
		foreach (var Entry in Vanilla)
		{
			// Computed once per entry from parent and category, so the definition and all of its
			// presets share the same id.
			var DefinitionId = Frame.AggregateId([Entry.Parent, Entry.CategoryId]);

			// The definition is emitted when either the contact or the matter definition include
			// accepts this parent type.
			if (Include_ContactCustomFieldDefinition.Includes_Parent(Entry.Parent) ||
				Include_MatterCustomFieldDefinition.Includes_Parent(Entry.Parent))
				yield return new Frame<CustomFieldDefinitionPacket>
				{
					Original =
					{
						Id = DefinitionId,
						Kind = MigrationDbContextTables.CustomFieldPresetPacket,
						ReferenceCode = Entry.CategoryId,
						Subject = Entry.Name,
						Parent = { Type = Entry.Parent },
					},
				}.Create();

			// Checked separately from the definition include, so presets can be emitted without
			// their definition. Items come from Cache.ByIds under the category id, and a true
			// Status maps to Active, otherwise Deleted.
			if (Include_ContactCustomFieldPreset.Includes_Parent(Entry.Parent) ||
				Include_MatterCustomFieldPreset.Includes_Parent(Entry.Parent))
				foreach (var PicklistItem in Cache.ByIds[Entry.CategoryId])
					yield return new Frame<CustomFieldPresetPacket>
					{
						Original =
						{
							Status = PicklistItem.Status ? PacketStatus.Active : PacketStatus.Deleted,
							Id = PicklistItem.Id,
							Subject = PicklistItem.Subject,
							CustomFieldDefinition = { Id = DefinitionId },
						},
					}.Create();
		}
	}
}

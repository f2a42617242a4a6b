/*
 * Turns FirmCentral custom field definitions into migration packets. GetItemsAsync fetches contact
 * and matter definitions from the default API client. ConvertItemAsync then emits one definition
 * packet per item and one preset packet per list value, each gated by the include settings for the
 * item's parent table.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class CustomFieldDefinitionAgent
	: Agent<CustomFieldDefinitionJson, Include_Any>
{
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		CustomFieldDefinitionJson Input, QueryExtractorInputContext InputContext)
	{
		// Falls back to Stack.ID() when the source has no Guid, so the definition and its presets
		// still share one Id.
		var Id = Input.Guid ?? Stack.ID();
		// The entity type picks the parent table, and that parent drives both include checks
		// below.
		var Parent = Input.EntityType switch {
			CustomFieldDefinitionJsonEntityType.Contact => MigrationDbContextTables.ContactPacket,
			CustomFieldDefinitionJsonEntityType.Matter => MigrationDbContextTables.MatterPacket,
			_ => Stack.ID() };

		if (this.Include_ContactCustomFieldDefinition.Includes_Parent(Parent) ||
			this.Include_MatterCustomFieldDefinition.Includes_Parent(Parent))
		{
			var Kind = Input.FieldType switch {
				CustomFieldDefinitionJsonFieldType.TextArea => CustomFieldDefinitionPacketKind.TextArea,
				CustomFieldDefinitionJsonFieldType.List => MigrationDbContextTables.CustomFieldPresetPacket,
				CustomFieldDefinitionJsonFieldType.Date => CustomFieldDefinitionPacketKind.Date,
				_ => CustomFieldDefinitionPacketKind.Unknown,
			};

			yield return new Frame<CustomFieldDefinitionPacket> {
				Original = {
					Status = Input.IsActive
						? PacketStatus.Active
						: PacketStatus.Deactivated,
					Id = Id,
					Kind = Kind,
					ReferenceCode = Input.FieldName.Coalesce(),
					Subject = Input.DisplayName.Coalesce(),
					Parent = { Type = Parent },
				},
			}.Create();
		}

		// Presets are gated separately from definitions, so presets can be emitted even when their
		// definition is excluded.
		if (this.Include_ContactCustomFieldPreset.Includes_Parent(Parent) ||
			this.Include_MatterCustomFieldPreset.Includes_Parent(Parent))
		{
			// A null ListValues yields no presets. Each preset Id is aggregated from the
			// definition Id and the value, and CustomFieldDefinition links back to that
			// definition.
			foreach (var ListValue in (Input.ListValues).EmptyIfNull())
			{
				yield return new Frame<CustomFieldPresetPacket> {
					Original = {
						Id = Frame.AggregateId(Id, ListValue),
						Subject = ListValue.Coalesce(),
						CustomFieldDefinition = { Id = Id },
					},
				}.Create();
			}
		}
	}


	protected override async IAsyncEnumerable<CustomFieldDefinitionJson> GetItemsAsync(
		CancellationToken Token)
	{
		if (this.ApiClients.DefaultClient is { } Api)
		{
			// Both requests start before either is awaited, so they run concurrently, yet items
			// still come out contact first, then matter.
			var ItemRequests = new Task<ImmutableArray<CustomFieldDefinitionJson>?>[] {
				Api.ContactCustomFieldDefinitions.ListAsync(Token),
				Api.MatterCustomFieldDefinitions.ListAsync(Token) };
			foreach (var ItemRequest in ItemRequests)
			{
				// A null response counts as an empty list.
				foreach (var Item in (await ItemRequest.DefaultAwait()) ?? ImmutableArray<CustomFieldDefinitionJson>.Empty)
				{
					yield return Item;
				}
			}
		}
	}
}

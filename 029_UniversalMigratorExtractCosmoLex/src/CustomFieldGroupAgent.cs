/*
 * Turns each custom field group from the query cache into migration frames: one category frame for
 * the group and one participating-entity frame for each custom field definition it references. The
 * group's resource type picks the parent table, Contact or Matter. Four include settings decide
 * which of the two frame kinds are emitted for that parent. Both frame kinds use the group id as
 * the category key, which links participant frames to their category.
 */
using System.Collections.Immutable;
using Framework.Diagnostics;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CosmoLex.Agents;
using UniversalMigrator.Connectivity.CosmoLex;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.Frame;
using static UniversalMigrator.Storage.FrameExtensions;
using static UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Extract.CosmoLex.Agents;

internal class CustomFieldGroupAgent : Agent<CustomFieldGroupJson, Include_Any> {
	public required Include_ContactCustomFieldCategory
		Include_ContactCustomFieldCategory { protected get; init; }

	public required Include_MatterCustomFieldCategory
		Include_MatterCustomFieldCategory { protected get; init; }

	public required Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition
		Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

	public required Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition
		Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

	public required CustomFieldGroupApiQuery Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		CustomFieldGroupJson Input,
		QueryExtractorInputContext InputContext) {
		String key = $"{Input.Id}";

		// Any resource type other than Contact or Matter throws, so an unexpected group stops
		// conversion instead of being skipped.
		String participantType = Input.ResourceType switch {
			CustomFieldParentType.Contact => MigrationDbContextTables.ContactPacket,
			CustomFieldParentType.Matter => MigrationDbContextTables.MatterPacket,
			_ => throw new ApplicationException()
		};

		// Either include is enough. A Matter group, for example, gets a category frame when only
		// the matter category include accepts the matter packet table.
		if (Include_ContactCustomFieldCategory.Includes_Parent(participantType) ||
		    Include_MatterCustomFieldCategory.Includes_Parent(participantType)) {
			Frame<CustomFieldCategoryPacket> frame = new Frame<CustomFieldCategoryPacket>() {
				Original = {
					Id = key,
					Subject = Input.Title ?? throw new ApplicationException(),
					Description = Input.Description ?? throw new ApplicationException(),
					Parent = {
						Type = participantType
					}
				},
				Source = { Content = Serialize(Input) }
			}.Create();
			yield return frame;
		}

		if (Include_ContactCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(participantType) ||
		    Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(participantType))
			foreach (IdReference<Int64, CustomFieldDefinitionJson> i in Input.CustomFieldDefinitions.EmptyIfNull()) {
				Frame<CustomFieldCategoryParticipatingEntityPacket> frame = new Frame<CustomFieldCategoryParticipatingEntityPacket>() {
					Original = {
						Id = AggregateId(key, $"{i.Id}"),
						CustomFieldCategory = {
							Id = key
						},
						Participant = {
							Type = MigrationDbContextTables.CustomFieldDefinitionPacket,
							Id = $"{i.Id}"
						}
					}
				}.Create();
				yield return frame;
			}
	}

	/// <summary>
	/// Items are streamed directly from the injected query cache.
	/// </summary>
	protected override IAsyncEnumerable<CustomFieldGroupJson> GetItemsAsync(CancellationToken Token) => Cache;
}

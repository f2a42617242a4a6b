/*
 * Emits fixed items instead of database rows. When the matter custom-field include is enabled, it
 * yields one text-line field definition for the claim number, attached to matters. Each item
 * passes through unchanged.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawBase.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LawBase.Agents;

class StaticDataAgent : Agent<object, Include_Any>
{
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext) {
		yield return Input;
	}

	/// <summary>
	/// Replaces the base listing, so the legacy database is not read by this agent.
	/// </summary>
	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token) {
		if (Include_MatterCustomFieldDefinition.IsEnabled()) {
			yield return new Frame<CustomFieldDefinitionPacket> {
				Original = {
					Id = FieldName_CaseDetails_ClaimNumber,
					Kind = CustomFieldDefinitionPacketKind.TextLine,
					Parent = {
						Type = MigrationDbContextTables.MatterPacket
					}
				}
			}
			.Create();
		}
	}
}

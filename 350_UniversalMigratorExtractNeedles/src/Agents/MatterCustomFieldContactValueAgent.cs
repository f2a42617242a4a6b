/*
 * Turns one matter contact custom field row into at most one custom field value packet, linked to
 * its matter. Nothing is emitted when the include switch is off, the field has no cached
 * definition, or the row has no contact id.
 */
namespace UniversalMigrator.Extract.Needles.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Needles.Agents.Contracts;
using UniversalMigrator.Extract.Needles.Legacy;
using UniversalMigrator.Storage;

class MatterCustomFieldContactValueAgent
	: Agent<MatterCustomFieldContactValue, Include_Any> {
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue {
		protected get; init;
	}

	public required CustomFieldDefinitionCache Definitions {
		protected get; init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomFieldContactValue Input, QueryExtractorInputContext InputContext) {
		if (Include_MatterCustomFieldValue.IsEnabled()) {
			// The packet id joins all six parts of the row's composite key, so rows differing in
			// any one part get distinct packets.
			var id = Frame.AggregateId($"{Input.Id.TableId}", $"{Input.Id.TabGroupId}", $"{Input.Id.TabId}", $"{Input.Id.FieldGroupId}", $"{Input.Id.MatterId}", $"{Input.Id.FieldId}");
			var MatterPacketId = GetMatterId(Input.MatterId);
			var MatterPacketType = MigrationDbContextTables.MatterPacket;
			if (Definitions.ById.TryGetValue(Input.FieldId) is { } customFieldDefinition
				&& Input.ContactId?.ContactId is { } lookupId) {
				// This definition id is combined with the contact packet table name below, unlike
				// data values, which use the plain definition id.
				var matterFieldDefinitionId = GetMatterCustomFieldDefinitionId(customFieldDefinition.Column);
				yield return new Frame<CustomFieldValuePacket>() {
					Original = {
						Id = id,
						Value = $"{lookupId}",
						Parent = PolymorphicIds.From(MatterPacketId, MatterPacketType),
						CustomFieldDefinition = {
							Id = Frame.AggregateId(matterFieldDefinitionId, MigrationDbContextTables.ContactPacket),
						},
					},
				}.CreateIfValid();
			}
		}
	}
}

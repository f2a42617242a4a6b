/*
 * Expands one matter's custom data row into one custom field value packet per column, tied to the
 * matter and that column's definition id, when the include switch is on. A found definition and a
 * non-blank value let the definition's kind convert the raw string; otherwise the string is kept.
 */
namespace UniversalMigrator.Extract.Needles.Agents;

using System.Collections.Immutable;
using Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Needles.Agents.Contracts;
using UniversalMigrator.Extract.Needles.Legacy;

class MatterCustomFieldDataValueAgent
	: Agent<MatterCustomFieldDataValue, Include_Any> {
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue {
		protected get; init;
	}

	public required CustomFieldDefinitionCache_ByColumn Definitions {
		protected get; init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomFieldDataValue Group, QueryExtractorInputContext InputContext) {
		if (Include_MatterCustomFieldValue.IsEnabled()) {
			var id = Frame.AggregateId($"{Group.Id.TableId}", $"{Group.Id.Tab_Matter_Id}", $"{Group.Id.TabId}", $"{Group.Id.MatterId}");
			var MatterPacketId = GetMatterId(Group.MatterId);
			var MatterPacketType = MigrationDbContextTables.MatterPacket;
			// A packet is yielded for every column, including columns with no definition or a
			// blank value.
			foreach (var (column, value) in Group.CustomValuesByColumn) {
				var MatterFieldDefinitionId = GetMatterCustomFieldDefinitionId(column);
				// Only the first definition listed for the column is used; none gives null, which
				// leaves the raw value unconverted.
				var CustomFieldDefinition = Definitions!.ByIds[column].FirstOrDefault();
				object? CustomFieldValue = value;
				if (CustomFieldDefinition is { }
					&& value.IsNotBlank()) {
					switch (CustomFieldDefinition.Kind) {
						case CustomFieldDefinitionKind.Picklist:
						case CustomFieldDefinitionKind.ValueCode:
							// Picklist and value code entries become an id aggregated from the
							// definition id and the raw code.
							CustomFieldValue = Frame.AggregateId(MatterFieldDefinitionId, value);
							break;
						case CustomFieldDefinitionKind.Boolean:
						case CustomFieldDefinitionKind.Checkbox:
							// Only "T" and "F" map to true and false; any other text becomes null.
							CustomFieldValue =
								value == "T" ? true
								: value == "F" ? false
								: null;
							break;
						case CustomFieldDefinitionKind.Date:
							// 2000-03-03
							CustomFieldValue = value.Parse().AsDateOnly().TryGetValue();
							break;
						case CustomFieldDefinitionKind.Time:
							// 0000-00-00-00:08:58
							// 0000-00-00-18:34:00
							CustomFieldValue = value.Parse().AsTimeOnly().TryGetValue();
							break;
					}
				}
				// Appending the column to the row id keeps each column's packet distinct; the
				// update time is set in the target time zone, which must be present.
				yield return new Frame<CustomFieldValuePacket>() {
					Original = {
						Id = Frame.AggregateId(id, column),
						Value = CustomFieldValuePacket.StringValue(CustomFieldValue),
						Parent = PolymorphicIds.From(MatterPacketId, MatterPacketType),
						CustomFieldDefinition = {
							Id = MatterFieldDefinitionId,
						},
						Updated = { At = Group.Updated_At.WithTimeZone(TargetTimeZone!.Value) },
					},
				}.CreateIfValid();
			}
		}
	}
}

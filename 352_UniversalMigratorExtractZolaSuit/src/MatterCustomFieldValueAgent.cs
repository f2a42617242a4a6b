/*
 * Turns each cached matter summary into custom field value packets: for every matter, its custom
 * field definitions are fetched from the API, each definition's values are enumerated with their
 * positions, and one packet is built per value and yielded if valid. GetItemsAsync supplies the
 * matters that ConvertItemAsync then consumes.
 */
using System.Collections.Immutable;
using System.Linq;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.ZolaSuite.Agents;
using UniversalMigrator.Connectivity.ZolaSuite;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZolaSuite.Agents;

internal class MatterCustomFieldValueAgent : Agent<MatterSummaryJson, Include_MatterCustomFieldValue> {
	public required MatterSummaryApiCache Cache { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterSummaryJson Group, AgentContext InputContext) {
		string MatPacId = $"{Group.MatterId}";
		string MatPacTp = MigrationDbContextTables.MatterPacket;
		ImmutableDictionary<string, CustomFieldDefinitionJson> CustomFields = await InputContext.ApiClient.MatterCustomFieldValue.ListAsync(Group).DefaultAwait();
		foreach ((_, CustomFieldDefinitionJson CFDef) in CustomFields) {
			string CFDefinitionId = GetCustomFieldDefinitionId(MatPacTp, CFDef.Cid);
			IEnumerable<object?> CFVals = CFDef.GetValues();
			List<string> CustomFieldOptions = CFDef.GetPicklistOptions();
			foreach ((int CFValOrder, object? CFVal) in CFVals.WithIndexes()) {
				object? CFAggregateId = CFVal;
				if (CFDef.Field_Type.IsPicklist()) {
					// Picklist values hold an option index as text: "2" with options [A, B, C]
					// maps to C, while a non-numeric or out-of-range value such as "7" keys the
					// aggregate id on the raw text instead.
					if (CFVal is string PicklistString && PicklistString.Parse().AsInt().TryGetValue() is int PicklistIndex && PicklistIndex is >= 0 && PicklistIndex < CustomFieldOptions.Count) {
						CFAggregateId = Frame.AggregateId(CFDefinitionId, CustomFieldOptions[PicklistIndex]);
					} else {
						CFAggregateId = Frame.AggregateId(CFDefinitionId, $"{CFAggregateId}");
					}
				}
				// The packet id combines matter, definition and value position, so repeated values
				// of one field stay distinct.
				var CustomFieldValuePacket = new Frame<Storage.CustomFieldValuePacket> {
					Original = {
						Id = Frame.AggregateId(MatPacId, CFDefinitionId, $"{CFValOrder}"),
						DisplayOrder = CFValOrder,
						Value = Storage.CustomFieldValuePacket.StringValue(CFAggregateId),
						Parent = PolymorphicIds.From(MatPacId, MatPacTp),
						CustomFieldDefinition = {
							Id = CFDefinitionId
						}
					},
					Source = {
						Content = Serialize(CFDef)
					}
				};
				// Packets for which CreateIfValid yields null are skipped.
				if (CustomFieldValuePacket.CreateIfValid() is {} CustomFieldValuePacketData) {
					yield return CustomFieldValuePacketData;
				}
			}
		}
	}
	protected override IAsyncEnumerable<MatterSummaryJson> GetItemsAsync(CancellationToken Token) {
		return Cache.SafeValues.ToAsyncEnumerable();
	}
}

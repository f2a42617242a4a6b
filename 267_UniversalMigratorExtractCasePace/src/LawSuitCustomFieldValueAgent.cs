/*
 * Turns each lawsuit custom field value record, streamed from Cache, into a custom field value
 * packet attached to its lawsuit as a matter. The field's type name is found by following three
 * cached lookups, and that name decides which value is read from the record.
 */
using System.Buffers;

namespace UniversalMigrator.Extract.CasePacer.Agents;

using Connectivity.CasePacer;
using Storage;
using Common.CasePacer;

internal class LawSuitCustomFieldValueAgent
	: Agent<LawSuitCustomFieldValueJson, Include_Any>
{
	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }

	public required LawSuitCustomFieldValueApiQuery Cache { protected get; init; }
	public required LawSuitTypeCustomFieldAssignmentApiCache CustomFieldAssignments { protected get; init; }
	public required FirmCustomFieldDefinitionApiCache CustomFields { protected get; init; }
	public required CustomFieldTypeApiCache CustomFieldTypes { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync( LawSuitCustomFieldValueJson Input, QueryExtractorInputContext InputContext,
		AgentContext AgentContext )
	{
		var Identifier = AgentHelpers.GetLawSuitCustomFieldValueId( Input.Id );
		var LawSuitId = AgentHelpers.GetLawSuitId( Input.LawSuitId );
		var LawSuitType = MigrationDbContextTables.MatterPacket;

		// When this include is disabled the iterator yields nothing, so the record produces no
		// output at all.
		if( Include_MatterCustomFieldValue.IsEnabled() )
		{
			// Each lookup takes the previous result through ?., so a missing assignment or
			// definition carries null forward instead of failing at the member access.
			var CustomFieldAssignment = CustomFieldAssignments.ById.TryGetValue( Input.LawSuitTypeCustomFieldAssignmentId );
			var CustomField = CustomFields.ById.TryGetValue( CustomFieldAssignment?.FirmCustomFieldId );
			var CustomFieldType = CustomFieldTypes.ById.TryGetValue( CustomField?.CustomFieldTypeId )?.FieldName;
			// The type's FieldName is passed to GetValue, so the same record yields different
			// content depending on the definition's type.
			var CustomFieldValue = Input.GetValue( CustomFieldType );

			var CustomFieldId = AgentHelpers.GetFirmCustomFieldDefinitionId( CustomField?.Id );

			var Packet = new Frame<CustomFieldValuePacket>();
			Packet.Original.Id = Identifier;
			Packet.Original.Value = CustomFieldValuePacket.StringValue( CustomFieldValue );
			// The parent is always a matter packet reference, whatever the lawsuit type is.
			Packet.Original.Parent = PolymorphicIds.From( LawSuitId, LawSuitType );
			Packet.Original.CustomFieldDefinition.Id = CustomFieldId;

			// Unlike the party agent, this uses CreateIfValid rather than Create.
			var Result = AgentHelpers.WithMeta( Packet, Input ).CreateIfValid();
			yield return Result;
		}
	}
	protected override IAsyncEnumerable<LawSuitCustomFieldValueJson> GetItemsAsync( CancellationToken Token )
		=> Cache;
}

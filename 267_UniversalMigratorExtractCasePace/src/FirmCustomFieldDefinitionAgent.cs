/*
 * Turns each cached firm custom field definition into one matter custom field definition packet,
 * but only when the matter custom field definition include is enabled. Items are read straight
 * from the definition cache. Each one's type is looked up in the custom field type cache to pick a
 * packet kind. The result is then wrapped in a frame that carries the serialized source and a view
 * URL. When the include is off, nothing is yielded.
 */
using System.Text.Json;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.CasePacer;
using UniversalMigrator.Connectivity.CasePacer;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CasePacer.Agents;


internal class FirmCustomFieldDefinitionAgent
	: Agent<
		FirmCustomFieldDefinitionJson,
		Include_Any
	>
{
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	public required FirmCustomFieldDefinitionApiCache Cache { protected get; init; }
	public required CustomFieldTypeApiCache CustomFieldTypes { protected get; init; }


	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		FirmCustomFieldDefinitionJson Input,
		QueryExtractorInputContext InputContext,
		AgentContext AgentContext
	) {
		var Id = AgentHelpers.GetFirmCustomFieldDefinitionId(Input.Id);

		if ( Include_MatterCustomFieldDefinition.IsEnabled() )
		{
			// A type id missing from the type cache gives a null type name and so the Unknown
			// kind; drop-down, state and string fields all become a single text line.
			var Kind = CustomFieldTypes.ById.TryGetValue(
				Input.CustomFieldTypeId
			)?.TypeName switch
			{
				CustomFieldTypeJsonTypeName.Bool => CustomFieldDefinitionPacketKind.CheckBox,
				CustomFieldTypeJsonTypeName.Currency => CustomFieldDefinitionPacketKind.Money,
				CustomFieldTypeJsonTypeName.DateTime => CustomFieldDefinitionPacketKind.DateTime,
				CustomFieldTypeJsonTypeName.Date => CustomFieldDefinitionPacketKind.Date,
				CustomFieldTypeJsonTypeName.DropDown => CustomFieldDefinitionPacketKind.TextLine,
				CustomFieldTypeJsonTypeName.Decimal => CustomFieldDefinitionPacketKind.Number,
				CustomFieldTypeJsonTypeName.State => CustomFieldDefinitionPacketKind.TextLine,
				CustomFieldTypeJsonTypeName.String => CustomFieldDefinitionPacketKind.TextLine,
				CustomFieldTypeJsonTypeName.TextArea => CustomFieldDefinitionPacketKind.TextArea,
				CustomFieldTypeJsonTypeName.Url => CustomFieldDefinitionPacketKind.WebAddress,
				_ => CustomFieldDefinitionPacketKind.Unknown,
			};

			// Every definition is attached to matters, whatever its source type.
			var ParentType = MigrationDbContextTables.MatterPacket;

			var PacketIn = new Frame<CustomFieldDefinitionPacket>()
			{
				Original = { Id = Id, Kind = Kind, Subject = Input.CustomFieldName ?? "(none)", Parent = { Type = ParentType } },
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			}.WithMeta(Input);

			var Packet = PacketIn.Create();
			yield return Packet;
		}
	}


	/// <summary>
	/// The cache itself serves as the item sequence.
	/// </summary>
	protected override IAsyncEnumerable<FirmCustomFieldDefinitionJson> GetItemsAsync(
		CancellationToken Token
	) => Cache;
}

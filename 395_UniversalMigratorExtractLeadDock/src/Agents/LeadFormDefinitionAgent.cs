/*
 * Turns lead form definitions read from the cache into migration packets. Each form can yield a
 * custom object definition packet. Each of its fields can then yield a custom field definition
 * packet, followed by preset packets for that field's list items. Each packet kind is emitted only
 * when its include switch is enabled. The form's definition id links every field packet to its
 * parent, and each field's definition id links that field's presets.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeadDocket;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeadDocket.Agents;

internal class LeadFormDefinitionAgent : Agent<LeadFormDefinitionDetailJson, Include_Any>
{
	public required Include_CustomObjectDefinition Include_CustomObjectDefinition { protected get; init; }
	public required Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { protected get; init; }
	public required Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { protected get; init; }
	public required LeadFormDefinitionDetailApiCache Cache { protected get; init; }
	/// <summary>
	/// Results are yielded lazily and in order: the form first, then each field followed by its
	/// presets.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(LeadFormDefinitionDetailJson Group, QueryExtractorInputContext InputContext, AgentContext Context)
	{
		var DefinitionId = GetLeadFormDefinitionId(Group.Id);

		if (Include_CustomObjectDefinition.IsEnabled())
		{
			// A disabled form is still emitted, with Deleted status rather than being skipped.
			var Packet = new Frame<CustomObjectDefinitionPacket>
			{
				Original =
				{
					Status = Group.Enabled ? PacketStatus.Active : PacketStatus.Deleted,
					Id = DefinitionId,
					Subject = Group.FormName ?? "New Form",
					Created = { At = Group.CreatedDate, By = PolymorphicIds.FromUser(GetUserId(Group.CreatedById)) },
				},
				Source =
				{
					Content = SerializeToString(Group),
					View_Url = GetViewUrl(Group),
				},
			}.Create();
			yield return Packet;
		}

		foreach (var Header in Group.LeadFormFields.EmptyIfNull())
		{
			// Computed even when Header.Data is null, because the preset packets below still
			// reference it.
			var FieldDefinitionId = GetLeadFormFieldDefinitionId(Group.Id, Header.Data?.Id);

			// Field packets need field data; headers without it produce no definition packet.
			if (Include_CustomObjectCustomFieldDefinition.IsEnabled() && Header.Data is { } Field)
			{
				// The subject is taken from the override, display name and label, in that order,
				// with blank candidates dropped before Coalesce.
				var Packet = new Frame<CustomFieldDefinitionPacket>
				{
					Original =
					{
						Id = FieldDefinitionId,
						Kind = GetCustomFieldKind(Field.FieldType),
						DisplayOrder = Field.DisplayOrder,
						Subject = new[] { Field.DisplayNameOverride, Field.DisplayName, Field.DisplayLabel }.WhereIsNotBlank().Coalesce(),
						Required = Field.Required,
						Parent = { Type = DefinitionId },
					},
					Source =
					{
						Content = SerializeToString(Field),
						View_Url = GetViewUrl(Field),
					},
				}.CreateIfValid();
				yield return Packet;
			}
			if (Include_CustomObjectCustomFieldPreset.IsEnabled())
			{
				// DistinctBy keeps the first item for each Value, so two items both valued "A"
				// give one preset. Items whose preset id comes out blank are filtered out.
				var Presets = (Header.Data?.ListItems).EmptyIfNull().DistinctBy(x => x.Value).Where(x => GetLeadFormFieldPresetId(Group.Id, Header.Data?.Id, x.Value).IsNotBlank()).ToList();

				foreach (var Preset in Presets)
				{
					// Same inputs as the filter above, so this id is not blank.
					var PresetId = GetLeadFormFieldPresetId(Group.Id, Header.Data?.Id, Preset.Value);

					var Packet = new Frame<CustomFieldPresetPacket>
					{
						Original =
						{
							Status = Preset.Disabled ? PacketStatus.Deleted : PacketStatus.Active,
							Id = PresetId,
							Subject = Preset.Text ?? "New Preset",
							CustomFieldDefinition = { Id = FieldDefinitionId },
						},
						Source =
						{
							Content = SerializeToString(Preset),
							View_Url = GetViewUrl(Preset),
						},
					}.CreateIfValid();
					yield return Packet;
				}
			}
		}
	}
	/// <summary>
	/// Field types 3, 6 and 10 and type 14 map to table names rather than kind constants. Any
	/// unlisted type falls through as its number in text, so 7 becomes "7" and null becomes an
	/// empty string.
	/// </summary>
	protected static string GetCustomFieldKind(long? FieldType)
	{
		return FieldType switch
		{
			1 => CustomFieldDefinitionPacketKind.TextLine,
			4 => CustomFieldDefinitionPacketKind.TextArea,
			5 => CustomFieldDefinitionPacketKind.Date,
			3 or 6 or 10 => MigrationDbContextTables.CustomFieldPresetPacket,
			11 or 15 or 16 => CustomFieldDefinitionPacketKind.Label,
			14 => MigrationDbContextTables.DocumentFilePacket,
			_ => $"{FieldType}",
		};
	}
	/// <summary>
	/// Items are enumerated straight from the injected cache.
	/// </summary>
	protected override IAsyncEnumerable<LeadFormDefinitionDetailJson> GetItemsAsync(CancellationToken Token) => Cache;
}//LeadFormDefinitionAgent

/*
 * Turns each Clio custom field definition into migration packets: one definition packet, plus one
 * preset packet for each picklist option. ConvertItemAsync maps the field type, parent type and
 * display flag onto packet values. It then checks the contact and matter include settings against
 * the parent type to decide which of the two packet groups to yield. GetItemsAsync supplies the
 * input, reading from the synchronizer's cached API client when one is set.
 */
using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

internal class CustomFieldDefinitionAgent : Agent<CustomFieldDefinitionJson, Include_Any>
{
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

	public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }

	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

	public required CustomFieldDefinitionSynchronizer CustomFieldDefinitions { protected get; init; }

	/// <summary>
	/// Yields zero or more frames per input: at most one definition frame, and one preset frame per
	/// option, each group gated by its own pair of include checks.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinitionJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
	{
		// Field types not listed here fall back to TextLine. Picklist, Contact and Matter fields
		// take MigrationDbContextTables values instead of CustomFieldDefinitionPacketKind members.
		var kind = Input.Field_Type switch
		{
			CustomFieldDefinitionJsonFieldType.Text_Line => CustomFieldDefinitionPacketKind.TextLine,
			CustomFieldDefinitionJsonFieldType.Text_Area => CustomFieldDefinitionPacketKind.TextArea,
			CustomFieldDefinitionJsonFieldType.Checkbox => CustomFieldDefinitionPacketKind.CheckBox,
			CustomFieldDefinitionJsonFieldType.Currency => CustomFieldDefinitionPacketKind.Money,
			CustomFieldDefinitionJsonFieldType.Numeric => CustomFieldDefinitionPacketKind.Integer,
			CustomFieldDefinitionJsonFieldType.Email => CustomFieldDefinitionPacketKind.EmailAddress,
			CustomFieldDefinitionJsonFieldType.Url => CustomFieldDefinitionPacketKind.WebAddress,
			CustomFieldDefinitionJsonFieldType.Date => CustomFieldDefinitionPacketKind.Date,
			CustomFieldDefinitionJsonFieldType.Time => CustomFieldDefinitionPacketKind.Time,
			CustomFieldDefinitionJsonFieldType.Picklist => MigrationDbContextTables.CustomFieldPresetPacket,
			CustomFieldDefinitionJsonFieldType.Contact => MigrationDbContextTables.ContactPacket,
			CustomFieldDefinitionJsonFieldType.Matter => MigrationDbContextTables.MatterPacket,
			_ => CustomFieldDefinitionPacketKind.TextLine,
		};
		// A parent type other than Contact or Matter is treated as Contact.
		var parentType = Input.Parent_Type switch
		{
			ContactOrMatterType.Contact => MigrationDbContextTables.ContactPacket,
			ContactOrMatterType.Matter => MigrationDbContextTables.MatterPacket,
			_ => MigrationDbContextTables.ContactPacket,
		};
		var visibility = Input.Displayed ? CustomFieldDefinitionPacketVisibility.Visible : CustomFieldDefinitionPacketVisibility.Hidden;
		// The definition id is computed once because the preset frames below reuse it as their
		// back-reference even when no definition frame is yielded.
		var id = $"{Input.Id}";
		// Both includes receive the same parent type, so either the contact or the matter setting
		// can admit the field.
		if (this.Include_ContactCustomFieldDefinition.Includes_Parent(parentType) || this.Include_MatterCustomFieldDefinition.Includes_Parent(parentType))
		{
			yield return new Frame<CustomFieldDefinitionPacket>()
			{
				Original =
				{
					Status = Input.Deleted ? PacketStatus.Deleted : PacketStatus.Active,
					Id = id,
					Kind = kind,
					DisplayOrder = Input.Display_Order,
					Subject = Input.Name ?? string.Empty,
					Required = Input.Required,
					Visibility = visibility,
					Parent =
					{
						Type = parentType,
					},
				},
				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUrl(Input),
				},
			}.WithMeta(Input).Create();
		}
		// Presets are gated separately from definitions. For input Id 42 with option Id 7, this
		// yields a preset with Id "7" whose CustomFieldDefinition.Id is "42".
		if (this.Include_ContactCustomFieldPreset.Includes_Parent(parentType) || this.Include_MatterCustomFieldPreset.Includes_Parent(parentType))
		{
			foreach (var option in Input.Picklist_Options.EmptyIfNull())
			{
				yield return new Frame<CustomFieldPresetPacket>()
				{
					Original =
					{
						Id = $"{option.Id}",
						Subject = option.Option ?? string.Empty,
						CustomFieldDefinition =
						{
							Id = id,
						},
					},
				}.Create();
			}
		}
	}

	/// <summary>
	/// Uses the base item source unless CustomFieldDefinitions has an ApiClient. In that case the
	/// definitions are enumerated from that client's CustomFieldDefinitions cache.
	/// </summary>
	protected override IAsyncEnumerable<CustomFieldDefinitionJson> GetItemsAsync(CancellationToken Token)
	{
		var GetItemsAsync = base.GetItemsAsync(Token);
		if (this.CustomFieldDefinitions.ApiClient is { } ApiClient)
		{
			GetItemsAsync = ApiClient.CustomFieldDefinitions.Cache.WhereEnumerableAsync();
		}
		return GetItemsAsync;
	}
}

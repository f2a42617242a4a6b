/*
 * Emits the fixed schema for the Damage custom object: one object-definition packet, then a
 * field-definition packet for each of seven fields, plus any picklist presets for those fields.
 * Each packet kind has its own Include switch, so any of the three can be left out without
 * affecting the others. Field packets point to the object type through their parent, and preset
 * packets point to their field by the same derived field-definition id. Items produced here reach
 * ConvertItemAsync, which passes each one through unchanged.
 */
namespace UniversalMigrator.Extract.MerusCase.Agents;

using System.Collections.Immutable;

using UniversalMigrator.Agents;
using Connectivity.MerusCase;
using Storage;

internal class DamageCustomObjectDefinitionAgent : Agent<object, Include_Any>
{
	/// <summary>
	/// The three switches are set at construction and read only inside GetItemsAsync, once for each
	/// packet it might yield.
	/// </summary>
	public required Include_CustomObjectDefinition Include_CustomObjectDefinition { protected get; init; }
	public required Include_CustomObjectCustomFieldDefinition Include_CustomObjectCustomFieldDefinition { protected get; init; }
	public required Include_CustomObjectCustomFieldPreset Include_CustomObjectCustomFieldPreset { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(
		object Input,
		QueryExtractorInputContext InputContext,
		ApiClient ApiClient)
	{
		// Each frame was already built by GetItemsAsync, so no API call or reshaping is needed
		// here.
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
	{
		// The Damage type constant serves as both the Id and the Subject of the object definition,
		// and also as the key for every field and preset id below.
		var CustomObjectDefinition = CustomObjectDefinitions.CustomObjectType_Damage;
		if (Include_CustomObjectDefinition.IsEnabled())
			yield return new Frame<CustomObjectDefinitionPacket>
			{
				Original = { Id = CustomObjectDefinition, Subject = CustomObjectDefinition },
			}.Create();

		// Each entry gives the owning type, the field identifier, the packet kind and an optional
		// preset list; every entry here passes a null preset list.
		foreach (
			var CustomObjectCustomFieldDefinitionKeyAndTypeAndPresets
			in new[]
			{
				(
					CustomObjectType: CustomObjectDefinitions.CustomObjectType_Damage,
					CustomFieldIdentifier: CustomObjectDefinitions.CustomFieldDamage_DamageAmount,
					CustomFieldTypePacketKind: CustomFieldDefinitionPacketKind.Money,
					Presets: default(ImmutableArray<(long DisplayOrder, string Picklist)>?)
				),
				(
					CustomObjectType: CustomObjectDefinitions.CustomObjectType_Damage,
					CustomFieldIdentifier: CustomObjectDefinitions.CustomFieldDamage_ActualSettlement,
					CustomFieldTypePacketKind: CustomFieldDefinitionPacketKind.Money,
					Presets: default(ImmutableArray<(long DisplayOrder, string Picklist)>?)
				),
				(
					CustomObjectType: CustomObjectDefinitions.CustomObjectType_Damage,
					CustomFieldIdentifier: CustomObjectDefinitions.CustomFieldDamage_PolicyLimits,
					CustomFieldTypePacketKind: CustomFieldDefinitionPacketKind.Money,
					Presets: default(ImmutableArray<(long DisplayOrder, string Picklist)>?)
				),
				(
					CustomObjectType: CustomObjectDefinitions.CustomObjectType_Damage,
					CustomFieldIdentifier: CustomObjectDefinitions.CustomFieldDamage_Deductible,
					CustomFieldTypePacketKind: CustomFieldDefinitionPacketKind.Money,
					Presets: default(ImmutableArray<(long DisplayOrder, string Picklist)>?)
				),
				(
					CustomObjectType: CustomObjectDefinitions.CustomObjectType_Damage,
					CustomFieldIdentifier: CustomObjectDefinitions.CustomFieldDamage_EstimatedValue,
					CustomFieldTypePacketKind: CustomFieldDefinitionPacketKind.Money,
					Presets: default(ImmutableArray<(long DisplayOrder, string Picklist)>?)
				),
				(
					CustomObjectType: CustomObjectDefinitions.CustomObjectType_Damage,
					CustomFieldIdentifier: CustomObjectDefinitions.CustomFieldDamage_FilesInDispute,
					CustomFieldTypePacketKind: MigrationDbContextTables.CustomFieldPresetPacket,
					Presets: default(ImmutableArray<(long DisplayOrder, string Picklist)>?)),
				(
					CustomObjectType: CustomObjectDefinitions.CustomObjectType_Damage,
					CustomFieldIdentifier: CustomObjectDefinitions.CustomFieldDamage_OtherDamagesName,
					CustomFieldTypePacketKind: MigrationDbContextTables.CustomFieldPresetPacket,
					Presets: default(ImmutableArray<(long DisplayOrder, string Picklist)>?))
			}
		)
		{
			var (CustomObjectType, CustomFieldIdentifier, CustomFieldTypePacketKind, Presets) = CustomObjectCustomFieldDefinitionKeyAndTypeAndPresets;
			// The id is built from CustomObjectDefinition, not from the tuple's CustomObjectType;
			// for every entry here both hold the Damage type.
			var CustomObjectCustomFieldDefinitinionId = CustomObjectDefinitions.GetCustomObjectCustomFieldDefinitinionId(CustomObjectDefinition, CustomFieldIdentifier);
			var CustomObjectCustomFieldDefinitinionName = CustomObjectDefinitions.GetCustomObjectCustomFieldDefinitinionName(CustomFieldIdentifier);
			// This is gated separately from the object definition, so field packets can be emitted
			// even when the object-definition packet is switched off.
			if (Include_CustomObjectCustomFieldDefinition.IsEnabled())
				yield return new Frame<CustomFieldDefinitionPacket>
				{
					Original =
					{
						Id = CustomObjectCustomFieldDefinitinionId,
						Kind = CustomFieldTypePacketKind, Subject = CustomObjectCustomFieldDefinitinionName,

						Parent = { Type = CustomObjectType },
					},
				}.Create();

			// The preset Id uses the tuple's DisplayOrder, while the packet's DisplayOrder is the
			// zero-based position Index, so a list of (10, "A"), (20, "B") yields ids keyed by 10
			// and 20 but orders 0 and 1.
			if (Include_CustomObjectCustomFieldPreset.IsEnabled())
				foreach (var (Index, (DisplayOrder, Picklist)) in Presets.EmptyIfNull().WithIndexes())
					yield return new Frame<CustomFieldPresetPacket>
					{
						Original =
						{
							Id = CustomObjectDefinitions.GetCustomObjectCustomFieldPicklistId(CustomObjectDefinition, CustomFieldIdentifier, DisplayOrder),
							DisplayOrder = Index, Subject = Picklist,

							CustomFieldDefinition = { Id = CustomObjectCustomFieldDefinitinionId },
						},
					}.Create();
		}
	}
}

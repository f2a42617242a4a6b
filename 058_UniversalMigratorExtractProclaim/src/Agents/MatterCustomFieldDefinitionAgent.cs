/*
 * Converts each cached matter custom field definition into a custom field definition packet and a
 * packet that places the definition in its category. Each packet has its own include switch, so
 * one definition yields none, one or both. Both packets use the input Id, formatted as text, as
 * the definition's Id. The group and preset agents key their packets to this same text form, which
 * is how the packets join.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Proclaim.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Extract.Proclaim.Agents;

internal class MatterCustomFieldDefinitionAgent : Agent<MatterCustomFieldDefinition, Include_Any>
{
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	public required Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }
	public required MatterCustomFieldDefinitionCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomFieldDefinition Input, QueryExtractorInputContext InputContext)
	{
		string customFieldDefinitionId = $"{Input.Id}";
		if (Include_MatterCustomFieldDefinition.IsEnabled())
		{
			// Contact, Picklist and Matter fields point at other records, so their kind is the
			// table name of the packet they refer to; Picklist points at the preset table because
			// presets hang off their definition. Plain value types use the named kinds. Any other
			// type becomes Unknown instead of throwing.
			string customFieldDefinitionPacketKind = Input.Type switch
			{
				MatterCustomFieldDefinitionType.Contact => MigrationDbContextTables.ContactPacket,
				MatterCustomFieldDefinitionType.TextLine => CustomFieldDefinitionPacketKind.TextLine,
				MatterCustomFieldDefinitionType.Number => CustomFieldDefinitionPacketKind.Number,
				MatterCustomFieldDefinitionType.Money => CustomFieldDefinitionPacketKind.Money,
				MatterCustomFieldDefinitionType.Date => CustomFieldDefinitionPacketKind.Date,
				MatterCustomFieldDefinitionType.Picklist => MigrationDbContextTables.CustomFieldPresetPacket,
				MatterCustomFieldDefinitionType.Matter => MigrationDbContextTables.MatterPacket,
				_ => CustomFieldDefinitionPacketKind.Unknown
			};

			// Every definition is attached to the matter packet type; only the parent Type is set
			// here, not a parent Id.
			string parentType = MigrationDbContextTables.MatterPacket;
			Frame<CustomFieldDefinitionPacket> CustomFieldDefinition = new Frame<CustomFieldDefinitionPacket>()
			{
				Original =
				{
					Id = customFieldDefinitionId,
					Kind = customFieldDefinitionPacketKind,
					DisplayOrder = Input.DisplayOrder,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
					Required = Input.IsRequired,
					Parent =
					{
						Type = parentType,
					},
				}
			}.Create();

			yield return CustomFieldDefinition;
		}

		// Category participation.
		if (Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition.IsEnabled())
		{
			// The group Id becomes the category Id, matching the Id the group agent gives its
			// category packet. The definition Id serves as both this packet's Id and the
			// participant Id.
			Frame<CustomFieldCategoryParticipatingEntityPacket> MatterCustomFieldCategoryParticipatingCustomFieldDefinition = new Frame<CustomFieldCategoryParticipatingEntityPacket>()
			{
				Original =
				{
					Id = customFieldDefinitionId,
					CustomFieldCategory = { Id = $"{Input.MatterCustomFieldGroupId}" },
					Participant =
					{
						Type = MigrationDbContextTables.CustomFieldDefinitionPacket,
						Id = customFieldDefinitionId,
					},
				}
			}.Create();

			yield return MatterCustomFieldCategoryParticipatingCustomFieldDefinition;
		}
	}

	/// <summary>
	/// Items come straight from the injected cache, not from a query, and the token is not used.
	/// </summary>
	protected override IAsyncEnumerable<MatterCustomFieldDefinition> GetItemsAsync(CancellationToken Token) => Cache;
}

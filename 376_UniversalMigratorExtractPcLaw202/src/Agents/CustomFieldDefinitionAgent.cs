/*
 * Turns each cached custom field group into migration packets. It first yields a category packet
 * parented to matters, then, for each field in the group, a packet linking the field to that
 * category and a definition packet whose kind comes from the field's type. Each of the three
 * outputs is gated by its own include setting, so any one can be left out without affecting the
 * others. Frames are yielded lazily in that order: the category, then the link and definition for
 * each field.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PcLaw2021.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PcLaw2021.Agents;

internal class CustomFieldDefinitionAgent : Agent<CustomFieldGroupXml, Include_Any>
{
	public required Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory { protected get; init; }

	public required Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

	public required CustomFieldGroupXmlCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldGroupXml Input, QueryExtractorInputContext InputContext)
	{
		// The category id is the group id as text; the link packets reuse it as their
		// CustomFieldCategory id so they point at this category.
		string categoryPacketId = $"{Input.Id}";
		string categoryPacketParent = MigrationDbContextTables.MatterPacket;
		if (Include_MatterCustomFieldCategory.Includes_Parent(categoryPacketParent))
		{
			yield return new Frame<CustomFieldCategoryPacket>
			{
				Original =
				{
					Id = categoryPacketId,
					Subject = Input.Subject,
					Description = Input.Description,
					Parent = { Type = categoryPacketParent },
				},
			}.Create();
		}

		foreach (CustomFieldDefinitionXml field in Input.Fields)
		{
			// Combining the group id and the field id keeps field ids that repeat across groups
			// distinct. The same value serves as the link's Id and its participant Id, and is
			// computed again for the definition's Id, so the link refers to the definition.
			string packetId = Frame.AggregateId($"{Input.Id}", $"{field.Id}");
			// Unlike the category and definition, the link only checks whether it is enabled and
			// does not check the parent, so it can be yielded even when those two are not.
			if (Include_MatterCustomFieldCategoryParticipatingCustomFieldDefinition.IsEnabled())
			{
				yield return new Frame<CustomFieldCategoryParticipatingEntityPacket>
				{
					Original =
					{
						Id=packetId,
						CustomFieldCategory={Id=categoryPacketId},
						Participant =
						{
							Type=MigrationDbContextTables.CustomFieldDefinitionPacket,
							Id=packetId
						},
					},
				}.Create();
			}

			if (Include_MatterCustomFieldDefinition.Includes_Parent(categoryPacketParent))
			{
				// The kind is either a plain value kind such as TextLine or Money, or the name of
				// the packet table the field refers to (contacts, users, matters, practice areas,
				// presets). Any unlisted type becomes Unknown combined with the type's name, so
				// the original type is kept.
				string customFieldPacketKind = field.Type switch
				{
					CustomFieldDefinitionType.Text => CustomFieldDefinitionPacketKind.TextLine,
					CustomFieldDefinitionType.Amount => CustomFieldDefinitionPacketKind.Money,
					CustomFieldDefinitionType.Choice => MigrationDbContextTables.CustomFieldPresetPacket,
					CustomFieldDefinitionType.Client => MigrationDbContextTables.ContactPacket,
					CustomFieldDefinitionType.Contact => MigrationDbContextTables.ContactPacket,
					CustomFieldDefinitionType.Date => CustomFieldDefinitionPacketKind.Date,
					CustomFieldDefinitionType.Explanation => CustomFieldDefinitionPacketKind.TextArea,
					CustomFieldDefinitionType.Lawyer => MigrationDbContextTables.UserPacket,
					CustomFieldDefinitionType.Lawyer_Name => CustomFieldDefinitionPacketKind.TextLine,
					CustomFieldDefinitionType.Client_Major => MigrationDbContextTables.ContactPacket,
					CustomFieldDefinitionType.Matter => MigrationDbContextTables.MatterPacket,
					CustomFieldDefinitionType.Percent => CustomFieldDefinitionPacketKind.Number,
					CustomFieldDefinitionType.Prefix => CustomFieldDefinitionPacketKind.TextLine,
					CustomFieldDefinitionType.QuotedType_Mb => CustomFieldDefinitionPacketKind.TextLine,
					CustomFieldDefinitionType.Radio => MigrationDbContextTables.CustomFieldPresetPacket,
					CustomFieldDefinitionType.Rate => CustomFieldDefinitionPacketKind.Money,
					CustomFieldDefinitionType.PracticeArea => MigrationDbContextTables.PracticeAreaPacket,
					CustomFieldDefinitionType.UserName => CustomFieldDefinitionPacketKind.TextLine,
					CustomFieldDefinitionType.Value => CustomFieldDefinitionPacketKind.TextLine,
					CustomFieldDefinitionType.Vendor => MigrationDbContextTables.ContactPacket,
					CustomFieldDefinitionType.Boolean => CustomFieldDefinitionPacketKind.CheckBox,
					_ => Frame.AggregateId(CustomFieldDefinitionPacketKind.Unknown, $"{field.Type}"),
				};
				// The source content is the whole serialized group, not just this field, so every
				// definition from one group carries the same source.
				yield return new Frame<CustomFieldDefinitionPacket>
				{
					Original =
					{
						Id = Frame.AggregateId($"{Input.Id}", $"{field.Id}"),
						Kind = customFieldPacketKind,
						DisplayOrder = field.DisplayOrder,
						Subject = field.Subject,
						Description = field.Description,
						Parent = { Type = categoryPacketParent },
					},
					Source = { Content = SerializeToString(Input) },
				}.Create();
			}
		}
	}

	/// <summary>
	/// Items come straight from the injected cache, which is itself the async sequence of groups.
	/// </summary>
	protected override IAsyncEnumerable<CustomFieldGroupXml> GetItemsAsync(CancellationToken Token) => Cache;
}

/*
 * Converts each legacy matter custom field definition into a definition packet plus one preset
 * packet per picklist item, each output gated by its own include switch. The definition id is
 * built from the practice area and field id, and every preset id aggregates that id with the
 * preset text, so presets and later values link back to the same definition. Items are yielded
 * lazily as the caller enumerates.
 */
#nullable enable
using System.Collections.Generic;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Liberate.Legacy;

namespace UniversalMigrator.Extract.Liberate.Agents;

internal class MatterCustomFieldDefinitionAgent : Agent<MatterCustomFieldDefinition, Include_Any>
{
	public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
	public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterCustomFieldDefinition Input, QueryExtractorInputContext InputContext)
	{
		// Built by the same helper the value agent uses, so value packets resolve to this exact
		// definition id.
		string id = GetMatterCustomFieldDefinitionId(Input.PracticeAreaId, Input.FieldId);

		string parentType = Storage.MigrationDbContextTables.MatterPacket;

		if (Include_MatterCustomFieldDefinition.IsEnabled())
		{
			var status = Storage.PacketStatus.OK;
			var kind = Input.FieldType switch
			{
				MatterCustomFieldDefinitionKind.Date => Storage.CustomFieldDefinitionPacketKind.Date,
				MatterCustomFieldDefinitionKind.Time => Storage.CustomFieldDefinitionPacketKind.Time,
				MatterCustomFieldDefinitionKind.Formula => Storage.CustomFieldDefinitionPacketKind.TextLine,
				MatterCustomFieldDefinitionKind.Number => Storage.CustomFieldDefinitionPacketKind.Number,
				MatterCustomFieldDefinitionKind.Text_AnyCase => Storage.CustomFieldDefinitionPacketKind.TextLine,
				MatterCustomFieldDefinitionKind.Text_UpperCase => Storage.CustomFieldDefinitionPacketKind.TextLine,
				MatterCustomFieldDefinitionKind.Text_TitleCase => Storage.CustomFieldDefinitionPacketKind.TextLine,
				MatterCustomFieldDefinitionKind.Picklist => Storage.MigrationDbContextTables.CustomFieldPresetPacket,
				MatterCustomFieldDefinitionKind.Integer => Storage.CustomFieldDefinitionPacketKind.Integer,
				_ => Storage.CustomFieldDefinitionPacketKind.Unknown
			};

			// Text-like kinds whose legacy field length exceeds the text-line maximum are widened
			// to a text area.
			if ((kind == Storage.CustomFieldDefinitionPacketKind.TextLine) && (Input.FieldLength > Storage.CustomFieldDefinitionPacketKind.TextLine_MaxLength))
				kind = Storage.CustomFieldDefinitionPacketKind.TextArea;

			var comment = FileMappingResources.CustomFieldNotMigrated;

			// Formula fields keep their text-line kind but get a distinct status and warning,
			// since their formula is not carried over.
			if (Input.FieldType == MatterCustomFieldDefinitionKind.Formula)
			{
				comment = FileMappingResources.MatterCustomFieldDefinitionMappingDidNotRecognizeFormulaSyntax;
				status = Storage.PacketStatus.FormulaNotRecognized;
			}

			var item = new Storage.Frame<Storage.CustomFieldDefinitionPacket>
			{
				Comment = Storage.FrameComments.Warning(comment),
				Original =
				{
					Status = status,
					Id = id,
					Kind = kind,
					Subject = Input.Subject,
					Parent = { Type = parentType }
				}
			}.Create();

			yield return item;
		}

		// Runs independently of the definition switch, and iterates PicklistItems for every field
		// type, not only picklists.
		if (Include_MatterCustomFieldPreset.IsEnabled())
			foreach (string preset in Input.PicklistItems)
			{
				var item = new Storage.Frame<Storage.CustomFieldPresetPacket>
				{
					Original =
					{
						Id = Storage.Frame.AggregateId(id, preset),
						Subject = preset,
						CustomFieldDefinition = { Id = id }
					}
				}.Create();

				yield return item;
			}
	}
}

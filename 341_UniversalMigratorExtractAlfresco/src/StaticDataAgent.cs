/*
 * Emits fixed custom field definitions for contacts: an employer name and a job title, both single
 * text lines. Each is produced only when the include option accepts its parent type. GetItemsAsync
 * builds these items as finished frames, so ConvertItemAsync hands each one on unchanged.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using General;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Alfresco.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alfresco.Agents;

internal class StaticDataAgent: Agent<object, Include_Any> {
	public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
	/// <summary>
	/// Pass-through, because GetItemsAsync already yields finished frames.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext, AgentContext Context) {
		yield return Input;
	}

	protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token) {
		(PacketStatus Status, string ParentType, string Name, string Kind)[] custoemFieldTuples =
			[
				(
					Status: PacketStatus.Active,
					ParentType: MigrationDbContextTables.ContactPacket,
					Name: CustomFieldDefinitionPacketNames.Employer_Name,
					Kind: CustomFieldDefinitionPacketKind.TextLine
				),
				(
					Status: PacketStatus.Active,
					ParentType: MigrationDbContextTables.ContactPacket,
					Name: CustomFieldDefinitionPacketNames.Job_Title,
					Kind: CustomFieldDefinitionPacketKind.TextLine
				)
			];

		foreach (var t in custoemFieldTuples) {
			(PacketStatus Status, string ParentType, string Name, string Kind) = t;
			// Skips a definition when the include option excludes contacts as its parent type, so
			// in that case neither definition is emitted.
			if (Include_ContactCustomFieldDefinition.Includes_Parent(ParentType)) {
				Frame<CustomFieldDefinitionPacket> frame = new();
				frame.Original.Status = Status;
				// The id comes only from the parent type and the name, so every run yields the
				// same id for the same field.
				frame.Original.Id = GetStaticCustomFieldDefinitionId(ParentType, Name);
				frame.Original.Kind = Kind;
				frame.Original.Subject = Name;
				frame.Original.Parent.Type = ParentType;
				// The frame returned by Create is yielded in place of the one filled in above.
				Frame<CustomFieldDefinitionPacket> normalizedFrame = frame.Create();
				yield return normalizedFrame;
			}
		}
	}
}

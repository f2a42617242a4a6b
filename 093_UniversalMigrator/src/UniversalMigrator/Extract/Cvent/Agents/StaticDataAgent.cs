/*
 * Emits built-in contact custom field definition packets instead of reading them from the API: a
 * fixed table of five definitions is filtered by the include switches, each kept entry becomes a
 * created frame, and conversion passes each frame through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Diagnostics.CodeAnalysis;
using System.IO;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Cvent;
using UniversalMigrator.Storage;

#nullable enable

namespace UniversalMigrator.Extract.Cvent.Agents
{
	class StaticDataAgent : Agent<object, Include_Any>
	{
		// Child packet switches
        public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
        public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
		public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext, AgentContext Context)
		{
			// Frames arrive ready-made from GetItemsAsync, so each input is yielded unchanged.
			yield return Input;
		}

		protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
		{
			// Each tuple holds status, parent table, field name and field kind; the name also
			// serves as the definition's subject.
			var fieldDefinitions = new[]
			{
				// Contact
				(PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Job_Title, CustomFieldDefinitionPacketKind.TextLine),
				(PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketKind.TextLine),
				(PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Pronouns, CustomFieldDefinitionPacketKind.TextLine),
				(PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Biography, CustomFieldDefinitionPacketKind.TextArea),
				(PacketStatus.Active, MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Headline, CustomFieldDefinitionPacketKind.TextLine),
			};

			foreach (var (status, parent, subject, kind) in fieldDefinitions)
			{
				// An entry is kept if either the contact or the matter definition switch accepts
				// its parent table; since all five entries share the same parent, they are either
				// all kept or all skipped.
				if (Include_ContactCustomFieldDefinition.Includes_Parent(parent) || Include_MatterCustomFieldDefinition.Includes_Parent(parent))
				{
					// The id is derived from the parent table and the field name.
					string? id = Frame.AggregateId(parent, subject);
					var item = new Frame<CustomFieldDefinitionPacket>
					{
						Original =
						{
							Status = status,
							Id = id,
							Kind = kind,
							Subject = subject,
							Parent = { Type = parent },
						},
					}.Create();

					yield return item;
				}
			}
		}
	}
}

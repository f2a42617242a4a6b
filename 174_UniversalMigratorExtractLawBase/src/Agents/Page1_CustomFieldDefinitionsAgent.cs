/*
 * Emits a fixed custom field definition built in code instead of reading source rows.
 * GetItemsAsync is overridden to feed in ExtractData's sequence, and ConvertItemAsync passes each
 * ready frame through unchanged.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using System;
using UniversalMigrator.Storage;
using UniversalMigrator.Extract.LawBase.Legacy;
using Framework.Documents.Formats;
using System.Linq;
using Framework;
using Framework.Text;

namespace UniversalMigrator.Extract.LawBase.Agents
{
	internal class Page1_CustomFieldDefinitionsAgent : Agent<Frame<CustomFieldDefinitionPacket>, Include_Any>
	{
		public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync (Frame<CustomFieldDefinitionPacket> Input, QueryExtractorInputContext InputContext)
		{	
			// Items are already packet frames, so no conversion is needed.
			yield return Input;
		}

		protected override IAsyncEnumerable<Frame<CustomFieldDefinitionPacket>> GetItemsAsync (CancellationToken Token)
			=> ExtractData().ToAsyncEnumerable();

		protected IEnumerable<Frame<CustomFieldDefinitionPacket>> ExtractData()
		{
			// When the include switch is off the sequence is empty and nothing is emitted.
			// Otherwise a single text-line field is defined whose parent type is matters.
			if (Include_MatterCustomFieldDefinition.IsEnabled())
			{
				var ParentType = MigrationDbContextTables.MatterPacket;
				yield return new Frame<CustomFieldDefinitionPacket>
				{
					Original =
					{
						Id = CustomFieldDefinitionIds.CivilAction,
						Kind = CustomFieldDefinitionPacketKind.TextLine,
						Subject = "Civil Action",
						Parent = { Type = ParentType },
					}
				}.Create();
			}
		}
	}
}

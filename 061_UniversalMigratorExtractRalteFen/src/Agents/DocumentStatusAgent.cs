/*
 * Turns cached lookup codes of the DocumentTerm category into custom field preset packets for
 * document files. GetItemsAsync picks the codes from the category cache. ConvertItemAsync emits at
 * most one packet per code, and only when the preset flag is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.RalteFen.Legacy;
using UniversalMigrator.Storage;
namespace UniversalMigrator.Extract.RalteFen.Agents
{
	internal class DocumentStatusAgent : Agent<LookUpCode, Include_Any>
	{
		public required Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { protected get; init; }
		public required LookUpCodeCache_ByLookUpCodeCategory Categories { protected get; init; }
		public required UserCache_ByUserName Users { protected get; init; }
		protected override async IAsyncEnumerable<object> ConvertItemAsync(LookUpCode Input, QueryExtractorInputContext InputContext)
		{
			var Preset_ID = GetLookUpCodeId(Input.Id);
			// When the flag is off nothing is yielded, so the code produces no output at all.
			if (FlagOptions.IsEnabled(Include_DocumentFileCustomFieldPreset))
			{
				// Every preset points at the same definition, which is looked up from the document
				// file table and Custom_Document_Status.
				var Definition_ID = GetCustomFieldDefinitionId(MigrationDbContextTables.DocumentFilePacket, Custom_Document_Status);
				var Out = new Frame<CustomFieldPresetPacket>()
				{
					Original =
					{
						Id = Preset_ID,
						Subject = Input.Subject,
						CustomFieldDefinition = { Id = Definition_ID },
						Updated = { By = PolymorphicIds.FromUser(GetUserId_ByUserName(Users, Input.UpdatedBy_Username)) }
					}
				}.WithMeta(Input, TargetTimeZone).CreateIfValid();
				yield return Out;
			}
		}
		protected override IAsyncEnumerable<LookUpCode> GetItemsAsync(CancellationToken Token)
			=> Categories.Where(x => x.LookUpCodeCategory == LookUpCodeCategory.DocumentTerm);
	}
}

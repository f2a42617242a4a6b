/*
 * Turns lookup codes in the folder-status category into custom field preset packets for document
 * folders. GetItemsAsync narrows the shared category cache to the status category.
 * ConvertItemAsync yields at most one packet per code, and only when the document-file custom
 * field preset include is enabled. The updater is resolved by username through the user cache.
 */
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

using UniversalMigrator.Extract.RalteFen;
using UniversalMigrator.Extract.RalteFen.Legacy;

namespace UniversalMigrator.Extract.RalteFen.Agents
{
    internal class FolderStatusAgent : Agent<LookUpCode, Include_Any>
    {
        public required Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { protected get; init; }
        public required LookUpCodeCache_ByLookUpCodeCategory Categories { protected get; init; }
        public required UserCache_ByUserName Users { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(
            LookUpCode Input,
            QueryExtractorInputContext InputContext)
        {
            // Codes with a null or empty Id are skipped, since GetLookUpCodeId needs a value.
            if (string.IsNullOrEmpty(Input.Id))
                yield break;

            var id = GetLookUpCodeId(Input.Id);

            if (Include_DocumentFileCustomFieldPreset.IsEnabled())
            {
                // Unlike the jurisdiction agent, the preset is attached to the folder-status
                // custom field on the document folder table.
                var customFieldId = GetCustomFieldDefinitionId(
                    MigrationDbContextTables.DocumentFolderPacket, 
                    Custom_Folder_FolderStatus);

                Frame<CustomFieldPresetPacket> framable = new Frame<CustomFieldPresetPacket>()
                    .With(static x => x.Id, id)
                    .With(static x => x.Subject, Input.Subject)
                    .With(static x => x.CustomFieldDefinition.Id, customFieldId)
                    .With(static x => x.Updated.By,
                        PolymorphicIds.FromUser(
                            GetUserId_ByUserName(Users,
                                Input.UpdatedBy_Username)));

                // A null result means the frame was invalid, and nothing is emitted for that code.
                Frame<CustomFieldPresetPacket>? i = framable
                    .WithMeta(Input, TargetTimeZone)
                    .CreateIfValid();
                if (i != null) yield return i;
            }
        }
        protected override IAsyncEnumerable<LookUpCode> GetItemsAsync(CancellationToken Token)
        {
            return Categories.Where(static x => x.LookUpCodeCategory == LookUpCodeCategory.FolderStatus);
        }
    }
}

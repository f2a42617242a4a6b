/*
 * Creates a document folder through the Lawmatics API for each packet that has no result id yet,
 * attaching it to the matter or contact that is its parent. The parent's id is looked up in the
 * Matters or Contacts result map, so those parents need results stored there before this runs. The
 * command goes out through the agent context's API client. Packets that already carry an id return
 * null without any call.
 */
using System.Threading.Tasks;
using System.Text.Json.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage.InMemory;
using UniversalMigrator.Common.Lawmatics;

namespace UniversalMigrator.Inject.Lawmatics.Agents
{
    internal class DocumentFolderAgent
        : Agent<
            DocumentFolderPacket,
            Include_DocumentFolder,
            JsonBase>
    {
        public required Map_Id_To_Result<MatterPacket, string> Matters { protected get; init; }
        /// <summary>
        /// Contact results are polymorphic, so the Lawmatics type to send comes back from the
        /// lookup together with the id.
        /// </summary>
        public required Map_Id_To_Result<ContactPacket, PolymorphicResult> Contacts { protected get; init; }
        public required Map_Id_To_Result<UserPacket, string> UserResults { protected get; init; }

        protected override async Task<JsonBase> InjectItemAsync(Frame<DocumentFolderPacket> Input, ConcurrentInjectorAgent9Context Context, AgentContext AgentContext)
        {
            // Only packets without an id are sent, so an item that already has a stored id is not
            // created a second time.
            if (Input.Result.Id.IsBlank())
            {
                string documentable_Id = null;
                Connectivity.Lawmatics.JsonType documentable_Type = default;

                if (Input.Final.Parent.Type == MigrationDbContextTables.MatterPacket)
                {
                    // For matter parents, the mapped id is paired with the fixed matters type.
                    documentable_Id =
                        StorageAccess.GetOrThrow(
                            Input,
                            Matters,
                            x => x.Final.Parent.Id);
                    documentable_Type = Connectivity.Lawmatics.JsonType.matters;
                }
                else if (Input.Final.Parent.Type == MigrationDbContextTables.ContactPacket)
                {
                    (documentable_Id, documentable_Type) =
                        StorageAccess.GetContactJsonType(
                            Input,
                            x => x.Final.Parent.Id,
                            Contacts);
                }

                {
                    // This check comes after both branches, so a parent of any other type is
                    // tested before the command is built with the still-null id and default type.
                    StorageAccess.AssertIfInvalid(
                        Input,
                        x => x.Final.Parent.Type,
                        [MigrationDbContextTables.MatterPacket, MigrationDbContextTables.ContactPacket]);
                }

                // WithMeta fills in metadata from the final packet and the user result map.
                DocumentFolderCommand command =
                    new DocumentFolderCommand
                    {
                        Documentable_Id = documentable_Id,
                        Documentable_Type = documentable_Type,
                    }
                    .WithMeta(Input.Final, UserResults);
                // The API response becomes this item's result.
                return
                    await AgentContext
                    .ApiClient
                    .DocumentFolder
                    .InsertItemAsync(command)
                    .DefaultAwait();
            }
            return null;
        }
    }
}

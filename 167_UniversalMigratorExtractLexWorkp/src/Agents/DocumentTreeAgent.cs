/*
 * Turns parsed LexWorkplace folder JSON into migration packets, yielded lazily as an async stream
 * of frames. The first Process overload reads combined folder data and emits a custom field value
 * for the matter: the Clio matter id, attached to that matter. The second takes one folder plus
 * the tree context and emits a folder packet placed under the context's parent. Each packet is
 * gated by its flag in FlagOptions, so with the flags off a call yields nothing.
 */
using System.Data.Common;
using UniversalMigrator.Agents;
using UniversalMigrator.Common;
using UniversalMigrator.Common.LexWorkplace;
using UniversalMigrator.Connectivity.LexWorkplace.Endpoints;
using UniversalMigrator.Extract.LexWorkplace.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LexWorkplace.Agents
{
    internal partial class DocumentTreeAgent : Agent<DocumentTreeContext, Include_Any>
    {
        /// <summary>
        /// Process the combined JSON result of a <see cref="DocumentFolderDataJson"/>.
        /// </summary>
        private async IAsyncEnumerable<object> Process(DocumentFolderDataJson Input)
        {
            // The null-conditionals pass null to GetMatterId when Matter is missing or empty, and
            // only the first matter in the list is used.
            var Matter_Id = GetMatterId(Input.Matter?.FirstOrDefault()?.Id);
            var MatterPacket_PType = MigrationDbContextTables.MatterPacket;

            if (FlagOptions.IsEnabled(Include_MatterCustomFieldValue))
            {
                // Each tuple here yields one custom field value packet, so adding a field to emit
                // means adding a tuple.
                foreach (var (Status, Name, Value) in new[]
                {
                    (PacketStatus.Active, CustomFieldDefinitionPacketNames.Clio_Id, CustomFieldValuePacket.StringValue(Input.Matter?.FirstOrDefault()?.ClioMatterId)),
                })
                {
                    // The value id joins matter id and field name, giving one value per field per
                    // matter, while the definition id joins packet type and name and so is shared
                    // by every matter.
                    yield return new Frame<CustomFieldValuePacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(Matter_Id, Name),
                            Value = Value,
                            Parent = PolymorphicIds.From(Matter_Id, MatterPacket_PType),
                            CustomFieldDefinition =
                            {
                                Id = Frame.AggregateId(MatterPacket_PType, Name),
                            },
                        },
                    }.CreateIfValid();
                }
            }
        }

        /// <summary>
        /// Process the Input instance for <see cref="Include_DocumentFolder"/>.
        /// </summary>
        protected virtual async IAsyncEnumerable<object> Process(DocumentFolderJson Input, DocumentTreeContext Context)
        {
            var Directory_Id = GetDirectoryId(Input.Id);
            var DocumentFolder_PType = MigrationDbContextTables.DocumentFolderPacket;
            // The whole input object is kept as source content beside its view URL.
            var DocumentFolder_Content = SerializeToString(Input);
            var DocumentFolder_ViewUrl = GetViewUrl(Input);
            // The context's folder path segments are joined into the single relative path stored
            // on the packet.
            var FolderRelativePath = FolderNames.JoinFolderName(Context.FolderPath);

            // The derived values above are computed even when this flag is off, and the packet's
            // status comes from the folder's IsDeleted field.
            if (FlagOptions.IsEnabled(Include_DocumentFolder))
            {
                // document-content
                yield return new Frame<DocumentFolderPacket>
                {
                    Original =
                    {
                        Status = GetStatus(Input.IsDeleted),
                        Id = Directory_Id,
                        Folder =
                        {
                            RelativePath = FolderRelativePath,
                        },
                        Parent = PolymorphicIds.From(Context.DocumentContent_Parent_Id, Context.DocumentContent_Parent_Type),
                    },
                    Source =
                    {
                        Content = DocumentFolder_Content,
                        View_Url = DocumentFolder_ViewUrl,
                    },
                }.Create();
            }
        }
    }
}

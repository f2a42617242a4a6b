/*
 * Two agents turn legacy custom-field category entries and custom field definitions into migration
 * packets. For each source item, each agent walks three parent tables (document file, document
 * file version and document folder). It emits one packet for each parent that any of its three
 * include settings accepts, so one source row yields between zero and three packets. The
 * definition agent takes its items from an injected cache, while the entry agent keeps the base
 * class's item source.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LaserFiche.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LaserFiche.Agents
{
    /// <summary>
    /// Links a custom field to a custom field category, once per accepted parent table, as a
    /// participating-entity packet.
    /// </summary>
    internal class CustomFieldCategoryEntryAgent :
        Agent<CustomFieldCategoryEntry, Include_Any>
    {
        /// <summary>
        /// These three include settings are required at initialization and are read only from this
        /// class or derived classes; together they decide which parent tables get an entry.
        /// </summary>
        public required Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }
        public required Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }
        public required Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

        /// <summary>
        /// Yields the packets lazily, so nothing is built until the caller enumerates the result.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldCategoryEntry Input, QueryExtractorInputContext InputContext)
        {
            foreach (var @Parent in new[]
            {
                MigrationDbContextTables.DocumentFilePacket,
                MigrationDbContextTables.DocumentFileVersionPacket,
                MigrationDbContextTables.DocumentFolderPacket,
            })
            {
                // All three includes are asked about the same parent, and the parent is used if
                // any one of them accepts it; for example, if only the folder include accepts the
                // file packet table, a file-scoped entry is still emitted.
                if (Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(@Parent)
                    || Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(@Parent)
                    || Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(@Parent))
                {
                    yield return new Frame<CustomFieldCategoryParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = GetCustomFieldCategoryEntryId(@Parent, Input.CustomFieldCategoryId, Input.CustomFieldId),
                            DisplayOrder = Input.DisplayOrder,
                            CustomFieldCategory = { Id = GetCustomFieldCategoryId(@Parent, Input.CustomFieldCategoryId), },
                            Participant = { Id = GetCustomFieldDefinitionId(@Parent, Input.CustomFieldId), },
                        },
                    }.Create();
                }
            }
            yield break;
        }
    }

    /// <summary>
    /// Emits one custom field definition packet per accepted parent table, reading its definitions
    /// from the cache instead of the base item source.
    /// </summary>
    internal class CustomFieldDefinitionAgent :
        Agent<CustomFieldDefinition, Include_Any>
    {
        public required Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }
        public required Include_DocumentFileVersionCustomFieldDefinition Include_DocumentFileVersionCustomFieldDefinition { protected get; init; }
        public required Include_DocumentFolderCustomFieldDefinition Include_DocumentFolderCustomFieldDefinition { protected get; init; }
        public required CustomFieldDefinitionCache Cache { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomFieldDefinition Input, QueryExtractorInputContext InputContext)
        {
            foreach (var @Parent in new[]
            {
                MigrationDbContextTables.DocumentFilePacket,
                MigrationDbContextTables.DocumentFileVersionPacket,
                MigrationDbContextTables.DocumentFolderPacket,
            })
            {
                // The same any-of-three test as for category entries decides whether this parent
                // gets a definition packet.
                if (Include_DocumentFileCustomFieldDefinition.Includes_Parent(@Parent)
                    || Include_DocumentFileVersionCustomFieldDefinition.Includes_Parent(@Parent)
                    || Include_DocumentFolderCustomFieldDefinition.Includes_Parent(@Parent))
                {
                    yield return new Frame<CustomFieldDefinitionPacket>
                    {
                        Original =
                        {
                            Id = GetCustomFieldDefinitionId(@Parent, Input.Id),
                            Kind = (Input.Kind switch
						    {
							    CustomFieldDefinitionKind.DateTime => CustomFieldDefinitionPacketKind.DateTime,
							    CustomFieldDefinitionKind.Preset => MigrationDbContextTables.CustomFieldPresetPacket,
							    CustomFieldDefinitionKind.Text => CustomFieldDefinitionPacketKind.TextLine_Or_TextArea(Input.TextLength),
							    _ => CustomFieldDefinitionPacketKind.Unknown,
						    }),
                            ReferenceCode = Input.Name,
                            Subject = new[] { Input.DisplayName, Input.Name }.WhereIsNotBlank().Coalesce(),
                            Description = Input.Description,
                        },
                    }.Create();
                }
            }
			yield break;
		}
        
        /// <summary>
        /// The cache itself is returned as the item sequence, so the cancellation token is not
        /// passed on to it.
        /// </summary>
        protected override IAsyncEnumerable<CustomFieldDefinition> GetItemsAsync(System.Threading.CancellationToken Token)
        {
            return Cache;
        }
    }
}

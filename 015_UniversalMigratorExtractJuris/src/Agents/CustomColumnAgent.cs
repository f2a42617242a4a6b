/*
 * Builds custom field definitions and values for matters from the legacy metadata caches. It walks
 * each UDF flag, looks up its field and table, and keeps only fields on the matters table. For
 * each kept field it can emit a text-line definition frame and then one value frame per matter row
 * for that column. Each kind is switched on or off by its own include option. Frames are finished
 * in GetItemsAsync, and ConvertItemAsync passes them through unchanged.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Juris.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Juris.Agents
{
    /// <summary>
    /// TData is Object because the stream mixes definition frames and value frames.
    /// </summary>
    internal class CustomColumnAgent : Agent<Object, Include_Any>
    {
        public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
        public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
        public required MetaFieldCache MetaFields { protected get; init; }
        public required MetaTableCache MetaTables { protected get; init; }
        public required MetaFieldIsUdfCache MetaFieldIsUdf { protected get; init; }


        protected override async IAsyncEnumerable<Object> ConvertItemAsync(Object Input, QueryExtractorInputContext InputContext)
        {
            // Items already arrive as finished frames, so each is yielded unchanged.
            yield return Input;
        }


        protected override async IAsyncEnumerable<Object> GetItemsAsync(CancellationToken Token)
        {
            foreach (MetaFieldIsUdf isUdf in this.MetaFieldIsUdf.Values)
            {
                // metaField may be null here, so the table lookup uses its id through a
                // null-conditional. The check below skips the entry if either lookup is null.
                MetaField? metaField = this.MetaFields.ById.TryGetValue(isUdf.MetaFieldId);
                MetaTable? metaTable = this.MetaTables.ById.TryGetValue(metaField?.MetaTableId);

                // Only fields whose table name equals the matters table continue. UDF fields on
                // other tables produce nothing here.
                if (metaTable is null || metaField is null || !metaTable.Name.AsText().Equals([ MetaTableNames.Matters ]))
                    continue;

                String parentType   = MigrationDbContextTables.MatterPacket;
                // Value ids below are derived from this same definition id plus the matter id.
                // Each value links back to its definition through this id.
                String definitionId = Frame.AggregateId(parentType, metaField.Name);

                // Definitions and values are gated separately, so values can still be emitted when
                // definitions are switched off.
                if (this.Include_MatterCustomFieldDefinition.IsEnabled(false))
                {
                    // Every custom column becomes a TextLine definition whatever the legacy field
                    // holds. Order, code, subject and description are copied from the meta field.
                    Frame<CustomFieldDefinitionPacket> definitionFrame = new Frame<CustomFieldDefinitionPacket>()
                    {
                        Original            =
                        {
                            Id              = definitionId,
                            Kind            = CustomFieldDefinitionPacketKind.TextLine,
                            DisplayOrder    = metaField.DisplayOrder,
                            ReferenceCode   = metaField.Name,
                            Subject         = metaField.Subject,
                            Description     = metaField.Description,
                            Parent          =
                            {
                                Type        = parentType
                            }
                        }
                    }.Create();

                    yield return definitionFrame;
                }

                if (this.Include_MatterCustomFieldValue.IsEnabled(false))
                {
                    // One legacy query runs per kept field, keyed by the field name.
                    await foreach (MatterCustomColumnValue item in this.LegacyDb.ListMatterCustomColumnValuesAsync(metaField.Name, Token).DefaultAwait())
                    {
                        // The matter id's string form serves both as the parent reference and as
                        // part of the value id.
                        var parentId = $"{item.Id}";

                        // Unlike the definition, this uses CreateIfValid, so validation applies to
                        // each value row.
                        var valueFrame = new Frame<CustomFieldValuePacket>()
                        {
                            Original            =
                            {
                                Id              = Frame.AggregateId(definitionId, parentId),
                                Value           = item.Value,
                                Parent          = PolymorphicIds.From(parentId, parentType),
                                CustomFieldDefinition =
                                {
                                    Id          = definitionId,
                                }
                            },
                        }.CreateIfValid();

                        yield return valueFrame;
                    }
                }
            }
        }

    }
}

/*
 * Produces a fixed set of custom field definitions for video attributes (duration, height, width,
 * quality, rendition and frame rate) instead of reading them from a source. GetItemsAsync builds
 * one definition for each attribute and parent table, keeping those whose parent either include
 * setting accepts. ConvertItemAsync then passes each generated item on unchanged.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Vimeo.Agents
{
    class StaticDataAgent : Agent<object, Include_Any>
    {
        public required Include_DocumentFileCustomFieldDefinition Include_DocumentFileCustomFieldDefinition { protected get; init; }

        public required Include_DocumentFileVersionCustomFieldDefinition Include_DocumentFileVersionCustomFieldDefinition { protected get; init; }

        /// <summary>
        /// Returns the input as its only output, so each definition built by GetItemsAsync reaches
        /// the next stage exactly as it was created.
        /// </summary>
        protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, UniversalMigrator.Agents.QueryExtractorInputContext InputContext)
        {
            yield return Input;
        }

        /// <summary>
        /// Duration is listed under both the file and the file-version parent, while the other five
        /// attributes are listed only under versions, so at most seven definitions are yielded.
        /// </summary>
        protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
        {
            (string Parent, string Subject, string Kind)[] Attributes =
            [
                (MigrationDbContextTables.DocumentFilePacket, Custom_Duration, CustomFieldDefinitionPacketKind.TimeSpan),
                (MigrationDbContextTables.DocumentFileVersionPacket, Custom_Duration, CustomFieldDefinitionPacketKind.TimeSpan),
                (MigrationDbContextTables.DocumentFileVersionPacket, CustomFieldDefinitionPacketNames.Height, CustomFieldDefinitionPacketKind.Integer),
                (MigrationDbContextTables.DocumentFileVersionPacket, Custom_Width, CustomFieldDefinitionPacketKind.Integer),
                (MigrationDbContextTables.DocumentFileVersionPacket, Custom_Quality, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.DocumentFileVersionPacket, Custom_Rendition, CustomFieldDefinitionPacketKind.TextLine),
                (MigrationDbContextTables.DocumentFileVersionPacket, Custom_Fps, CustomFieldDefinitionPacketKind.Number),
                ];
            foreach ((string Parent, string Subject, string Kind) in Attributes)
            {
                // An attribute is kept when either include setting reports its parent table as
                // included; otherwise it is skipped without producing anything.
                if (Include_DocumentFileCustomFieldDefinition.Includes_Parent(Parent) || Include_DocumentFileVersionCustomFieldDefinition.Includes_Parent(Parent))
                {
                    // The id is built from both the parent table and the subject, not the subject
                    // alone, because duration appears under two parents.
                    Frame<CustomFieldDefinitionPacket> Item = new Frame<CustomFieldDefinitionPacket>()
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(new[] { Parent, Subject }),
                            Kind = Kind,
                            Subject = Subject,
                            Parent = { Type = Parent }
                        }
                    }.Create();
                    // Items are yielded one at a time, in the order of the Attributes array.
                    yield return Item;
                }
            }
        }
    }
}

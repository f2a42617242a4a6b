/*
 * Turns each cached Alfresco aspect or type definition into custom-field-category packets, one for
 * each document table kind (file, file version, folder) that the include settings accept as a
 * parent. GetItemsAsync exposes the definition cache as the item source, and ConvertItemAsync maps
 * one definition at a time. For each accepted table kind it yields a category packet that carries
 * the serialized definition. It then yields one link packet per property, tying that category to a
 * custom-field-definition packet. The category id is recomputed for each table kind, so one
 * definition can yield several categories.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Alfresco.Caching;
using UniversalMigrator.Common.Alfresco;
using UniversalMigrator.Common.Aspects;
using UniversalMigrator.Common.Exceptions;
using UniversalMigrator.Common.Extensions;
using UniversalMigrator.Common.Utilities;
using UniversalMigrator.Connectivity.Alfresco;
using UniversalMigrator.Data.Core;
using UniversalMigrator.Data.Ids;
using UniversalMigrator.Extract.Alfresco;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Alfresco.Agents;

internal class CustomFieldCategoryAgent : Agent<DefinitionJson, Include_Any>
{
    public required Include_DocumentFolderCustomFieldCategory Include_DocumentFolderCustomFieldCategory { protected get; init; }

    public required Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

    public required Include_DocumentFileCustomFieldCategory Include_DocumentFileCustomFieldCategory { protected get; init; }

    public required Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

    public required Include_DocumentFileVersionCustomFieldCategory Include_DocumentFileVersionCustomFieldCategory { protected get; init; }

    public required Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition { protected get; init; }

    public required DefinitionApiCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(DefinitionJson Input, QueryExtractorInputContext InputContext, AgentContext Context)
    {
        // Table kinds pass through WhereIsNotBlank before the loop, and their order here (file,
        // file version, folder) sets the order in which packets are yielded.
        var pts = new[]
        {
            MigrationDbContextTables.DocumentFilePacket,
            MigrationDbContextTables.DocumentFileVersionPacket,
            MigrationDbContextTables.DocumentFolderPacket
        }
        .WhereIsNotBlank()
        .ToList();

        foreach (var pt in pts)
        {
            // Aspect definitions take their id from GetAspectId and type definitions from
            // GetTypeId, both keyed by the table kind; any other DefinitionJson subtype gets an
            // empty id.
            var id = Input switch
                     {
                         AspectDefinitionJson => GetAspectId(pt, Input.Id),
                         TypeDefinitionJson => GetTypeId(pt, Input.Id),
                         _ => ""
                     };

            // The three category includes are ORed, so a category packet is emitted for pt when
            // any one of them accepts pt as a parent, not only the include named after that table
            // kind.
            if (Include_DocumentFolderCustomFieldCategory.Includes_Parent(pt) || Include_DocumentFileCustomFieldCategory.Includes_Parent(pt) || Include_DocumentFileVersionCustomFieldCategory.Includes_Parent(pt))
            {
                // A null Title becomes an empty Subject.
                yield return new Frame<CustomFieldCategoryPacket>
                {
                    Original =
                    {
                        Id = id,
                        Subject = Input.Title ?? "",
                    },

                    Source =
                    {
                        Content = Serialize(Input),
                        View_Url = GetViewUrl(Input),
                    },
                }.Create();
            }

            if (Include_DocumentFolderCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(pt) || Include_DocumentFileCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(pt) || Include_DocumentFileVersionCustomFieldCategoryParticipatingCustomFieldDefinition.Includes_Parent(pt))
            {
                // EmptyIfNull means a definition with a null property list yields no link packets.
                foreach (var p in Input.Properties
                                       .EmptyIfNull())
                {
                    // This is the same GetPropertyId(pt, property id) call that
                    // CustomFieldDefinitionAgent uses for its packet Id, so the participant id is
                    // built from the same inputs as the matching definition for this table kind.
                    var p_id = GetPropertyId(pt, p.Id);

                    // The link id aggregates the category id and the property id, so each category
                    // and property pair gets its own packet; for example, a definition with three
                    // properties and one accepted table kind yields one category packet and three
                    // links.
                    yield return new Frame<CustomFieldCategoryParticipatingEntityPacket>
                    {
                        Original =
                        {
                            Id = Frame.AggregateId(id, p_id),
                            CustomFieldCategory = { Id = id },
                            Participant = {
                                              Type = MigrationDbContextTables.CustomFieldDefinitionPacket,
                                              Id = p_id
                                          },
                        },
                    }.Create();
                }
            }
        }
    }

    /// <summary>
    /// The cache itself is returned as the async sequence of definitions to convert.
    /// </summary>
    protected override IAsyncEnumerable<DefinitionJson> GetItemsAsync(CancellationToken Token) => Cache;
}

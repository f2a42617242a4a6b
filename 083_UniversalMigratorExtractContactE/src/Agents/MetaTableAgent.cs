/*
 * Turns each cached meta table row into a packet whose type depends on the row's meta group. The
 * group first resolves to a table name. Each of the three include gates is then asked whether it
 * accepts that name. Accepted rows become a contact category, a contact custom field definition,
 * or a task entry category. All three packets share the same Id, derived from the row Id, and copy
 * its Subject. The rows come straight from the injected cache rather than from a query.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ContactEase.Agents;
using UniversalMigrator.Extract.ContactEase.Legacy;
using UniversalMigrator.Storage;
using static UniversalMigrator.Storage.MigrationDbContextTables;

namespace UniversalMigrator.Extract.ContactEase.Agents;

internal class MetaTableAgent
    : Agent<MetaTable, Include_Any>
{
    public required Include_ContactCategory Include_ContactCategory { protected get; init; }
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_TaskEntryCategory Include_TaskEntryCategory { protected get; init; }

    /// <summary>
    /// Its contents are the whole input set, because GetItemsAsync returns it directly.
    /// </summary>
    public required MetaTableCache_ByType Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(MetaTable Input, QueryExtractorInputContext InputContext)
    {
        // The three task entry category groups map to the task entry category table, so they pass
        // whichever include check accepts that table.
        var
            oId = GetMetaTableId(Input.Id);
            // Groups not listed map to an empty table name, which the gates below are then asked
            // about.
            var oKind = Input.MetaType switch
            {
                MetaGroup.ContactCategory => MigrationDbContextTables.ContactCategoryPacket,
                MetaGroup.CustomField => MigrationDbContextTables.CustomFieldDefinitionPacket,
                MetaGroup.TaskEntryCategory_1 => MigrationDbContextTables.TaskEntryCategoryPacket,
                MetaGroup.TaskEntryCategory_2 => MigrationDbContextTables.TaskEntryCategoryPacket,
                MetaGroup.TaskEntryCategory_3 => MigrationDbContextTables.TaskEntryCategoryPacket,
                _ => ""
            };

        if(Include_ContactCategory.Includes_Packet(oKind))
        {
            // Categories form a tree: the parent's Id is derived from ParentId with the same
            // GetMetaTableId mapping as the row's own Id.
            yield return new Frame<ContactCategoryPacket>()
            {
                Original =
                {
                    Id = oId,
                    Subject = Input.Subject,
                    ParentContactCategory =
                    {
                        Id = GetMetaTableId(Input.ParentId),
                    },
                },
            }
            .Create();
        }

        if (Include_ContactCustomFieldDefinition.Includes_Packet(oKind))
        {
            // Unlike the numeric slots in CustomFieldAgent, meta table custom fields carry no
            // type, so they are always defined as text lines on contacts.
            yield return new Frame<CustomFieldDefinitionPacket>()
            {
                Original =
                {
                    Id = oId,
                    Kind = CustomFieldDefinitionPacketKind.TextLine,
                    Subject = Input.Subject,
                    Parent =
                    {
                        Type = MigrationDbContextTables.ContactPacket,
                    },
                },
            }
            .Create();
        }

        if (Include_TaskEntryCategory.Includes_Packet(oKind))
        {
            yield return new Frame<TaskEntryCategoryPacket>()
            {
                Original =
                {
                    Id = oId,
                    Subject = Input.Subject,
                },
            }
            .Create();
        }
    }

    /// <summary>
    /// The cache is handed back as the item stream, and the token is not passed on to it.
    /// </summary>
    protected override IAsyncEnumerable<MetaTable> GetItemsAsync(CancellationToken Token) => Cache;
}

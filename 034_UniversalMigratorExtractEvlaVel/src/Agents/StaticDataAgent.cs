/*
 * Emits a fixed set of text-line custom field definitions, one for contacts and three for matters,
 * and reads no source rows. GetItemsAsync builds the definitions as frames, and ConvertItemAsync
 * passes each one through unchanged. A definition is produced only when the contact or the matter
 * include filter accepts its parent table.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EvlaVel.Agents;
internal class StaticDataAgent : Agent<object, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    {
        // Nothing is awaited here; this keeps the async iterator form.
        await Task.CompletedTask;

        // Items from GetItemsAsync are already finished frames, so conversion returns them as they
        // are.
        yield return Input;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        await Task.CompletedTask;

        (string parent, string name, string kind)[] items = [
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Custom_ReferenceCode, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.External_ReferenceCode, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Location, CustomFieldDefinitionPacketKind.TextLine)
            ];

        foreach ((string parent, string name, string kind) item in items)
        {
            // It is enough for either filter to accept the parent; if both reject it, the
            // definition is skipped.
            if (Include_ContactCustomFieldDefinition.Includes_Parent(item.parent) || Include_MatterCustomFieldDefinition.Includes_Parent(item.parent))
            {
                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(item.parent, item.name),
                        Kind = item.kind,
                        Subject = item.name,
                        Parent =
                        {
                            Type = item.parent
                        }
                    }
                }.Create();
            }
        }
    }
}

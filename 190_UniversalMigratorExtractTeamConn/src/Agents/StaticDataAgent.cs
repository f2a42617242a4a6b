/*
 * Emits a fixed set of custom field definition packets instead of reading source rows.
 * GetItemsAsync builds them from a hard-coded table and yields one frame per accepted entry.
 * ConvertItemAsync then passes each frame through unchanged. An entry is emitted only when one of
 * the two include settings accepts its parent table.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TeamConnect.Agents;

internal class StaticDataAgent : Agent<object, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    {        
        // This completed await lets the iterator be async while doing no asynchronous work.
        await ValueTask.CompletedTask;

        yield return Input;
    }

    protected override async IAsyncEnumerable<object> GetItemsAsync([EnumeratorCancellation] CancellationToken Token)
    {
        // Each tuple holds the parent table, the field name and the value placed in the packet's
        // Kind.
        var CustomFieldDefinitions = new[]
        {
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldDefinitionPacketKind.Date),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.DriversLicense_Number, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.SocialSecurityNumber, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Name_Nickname, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Currency, MigrationDbContextTables.CustomFieldPresetPacket),
            (MigrationDbContextTables.MatterPacket, Custom_Matter_IsElectronic, CustomFieldDefinitionPacketKind.CheckBox),
        };

        foreach (var Info in CustomFieldDefinitions)
        {
            var (Type, Name, Kind) = Info;

            // An entry passes if either setting accepts its parent table, so the matter entry can
            // also be emitted through the contact setting.
            if
                (
                    Include_ContactCustomFieldDefinition.Includes_Parent(Type) ||
                    Include_MatterCustomFieldDefinition.Includes_Parent(Type)
                )
            {
                // The id depends only on the parent table and name, not on the kind.
                var Id = GetCustomFieldDefinitionId(Type, Name);

                // Only the parent's table is set and no source content is attached, since these
                // definitions have no legacy row.
                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Id = Id,
                        Kind = Kind,
                        Subject = Name,

                        Parent =
                        {
                            Type = Type
                        },
                    }
                }.Create();
            }
        }
    }
}

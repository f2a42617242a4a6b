/*
 * Emits a fixed set of custom field definitions instead of reading legacy rows. GetItemsAsync
 * builds the definition packets itself, and ConvertItemAsync passes each one through unchanged.
 * The definition ids come from the shared helpers in the base class, so values written by other
 * agents match these definitions.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Omega.Agents;

internal class StaticDataAgent : Agent<object, Include_Any>
{
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input,
        QueryExtractorInputContext InputContext)
    {
        // The items are already finished packets, so no conversion is needed.
        yield return Input;
    }

    /// <summary>
    /// There are three definitions, all on matters: the location preset, the checked-out-by user
    /// and the checked-out box number. Kind holds either a table name or a text-line kind.
    /// </summary>
    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        (string Type, string Id, string Subject, string Kind)[] CustomFieldDefinitionToCreate =
        [
            (
                MigrationDbContextTables.MatterPacket,
                GetCustomFieldPresetMatterLocationId(),
                CustomFieldDefinitionPacketNames.Location,
                MigrationDbContextTables.CustomFieldPresetPacket),
            (
                MigrationDbContextTables.MatterPacket,
                GetCustom_Matter_CheckedOutByUserId(),
                Custom_Matter_CheckedOutByUser,
                MigrationDbContextTables.UserPacket),
            (
                MigrationDbContextTables.MatterPacket,
                GetCustom_Matter_CheckedOutBoxNumber(),
                Custom_Matter_CheckedOutBoxNumber,
                CustomFieldDefinitionPacketKind.TextLine)
        ];

        foreach (var CustomFieldDefinition in CustomFieldDefinitionToCreate)
        {
            var (Type, Id, Subject, Kind) = CustomFieldDefinition;

            // Each definition is skipped unless the include setting covers its parent type. All
            // three share the matter parent, so they are emitted together or not at all.
            if (!Include_MatterCustomFieldDefinition.Includes_Parent(Type))
            {
                continue;
            }

            // Only the parent's Type is set; no parent id is assigned here.
            var Output = new Frame<CustomFieldDefinitionPacket>();

            Output.Original.Id = Id;
            Output.Original.Kind = Kind;
            Output.Original.Subject = Subject;
            Output.Original.Parent.Type = Type;

            yield return Output.Create();
        }
    }
}

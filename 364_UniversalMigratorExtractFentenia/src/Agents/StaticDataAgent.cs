/*
 * Emits fixed custom field definitions rather than legacy rows. `GetItemsAsync` builds a frame for
 * each definition whose parent table an include option accepts, and `ConvertItemAsync` passes each
 * item through unchanged.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FenteniaCloud.Agents;

internal class StaticDataAgent : Agent<object, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    // base
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        object Input, 
        QueryExtractorInputContext InputContext)
    {
        // Items arrive as finished frames, so conversion only forwards them.
        yield return Input;
    }
    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        // Each tuple gives the owning table, the field name and its kind.
        var contactDefinitions = new[]
        {
            (Parent: MigrationDbContextTables.ContactPacket,
                Subject: CustomFieldDefinitionPacketNames.Employer_Name,
                Kind: CustomFieldDefinitionPacketKind.TextLine),
            (Parent: MigrationDbContextTables.MatterPacket,
                Subject: CustomFieldDefinitionPacketNames.Custom_ReferenceCode,
                Kind: CustomFieldDefinitionPacketKind.TextLine)
        };

        foreach (var (parent, subject, kind) in contactDefinitions)
        {
            // Either option accepting the parent is enough; both options are checked for each
            // definition.
            if (Include_ContactCustomFieldDefinition.Includes_Parent(parent) ||
                Include_MatterCustomFieldDefinition.Includes_Parent(parent))
            {
                // The id is aggregated from parent and subject, so each pair maps to one id across
                // runs.
                yield return new Frame<CustomFieldDefinitionPacket>
                {
                    Original =
                    {
                        Id = Frame.AggregateId(parent, subject),
                        Kind = kind, 
                        Subject = subject,
                        Parent = { Type = parent }
                    }
                }.Create();
            }
        }
    }
}

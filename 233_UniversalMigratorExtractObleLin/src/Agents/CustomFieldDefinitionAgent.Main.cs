/*
 * Turns one legacy custom field definition into one definition packet for each target table that
 * applies. A helper maps the definition's CustomFieldType to a field class and a kind string. The
 * field class and the include settings then decide which tables get a copy.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

using HallPass = UniversalMigrator.Agents.HallPass;

namespace UniversalMigrator.Extract.ObleLin.Agents;

internal class CustomFieldDefinitionAgent
    : Agent<Legacy.CustomFieldDefinition, Include_Any>
{
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }

    public required Include_UserCustomFieldDefinition Include_UserCustomFieldDefinition { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.CustomFieldDefinition? Input, QueryExtractorInputContext InputContext)
    {
        (FieldClass TargetClass, string Kind) = this.GetCustomFieldDefinitionParentAndKind(Input.CustomFieldType);

        // A KeyField definition enables both the contact row and the matter row, so it can yield
        // two packets. An Unknown class is routed to the HallPass table under the contact include.
        var FlagEnum = new[]
        {
            (Enabled: this.Include_ContactCustomFieldDefinition.IsEnabled() && TargetClass is FieldClass.KeyField,
             TargetType: MigrationDbContextTables.ContactPacket),
            (Enabled: this.Include_MatterCustomFieldDefinition.IsEnabled() && TargetClass is FieldClass.KeyField,
             TargetType: MigrationDbContextTables.MatterPacket),
            (Enabled: this.Include_UserCustomFieldDefinition.IsEnabled() && TargetClass is FieldClass.User,
             TargetType: MigrationDbContextTables.UserPacket),
            (Enabled: this.Include_ContactCustomFieldDefinition.IsEnabled() && TargetClass is FieldClass.Unknown,
             TargetType: HallPass.PacketTableName),
        };

        foreach (var (Enabled, TargetType) in FlagEnum)
        {
            if (Enabled is true)
                yield return new Frame<CustomFieldDefinitionPacket>()
                {
                    Original =
                    {
                        Id = this.GetCustomDefinitionFieldLabelId(TargetType, Input.Id),
                        Kind = Kind,
                        DisplayOrder = Input.Id,
                        ReferenceCode = Input.ReferenceCode,
                        Subject = Input.Subject,
                        Parent = { Type = TargetType },
                    }
                }
                .Create();
        }
    }
}

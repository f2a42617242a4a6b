using System.Runtime.CompilerServices;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.ZalroRio.Agents;

/// <summary>
/// Converts ZalroRio MatterBillingMethod records.
/// </summary>
/// <remarks>
/// Maps to CustomFieldPresetPacket. Transforms the matter billing
/// method value into a CustomFieldPresetPacket for the matter
/// billing method custom field.
/// </remarks>
internal class MatterBillingMethodAgent : Agent<MatterBillingMethod, Include_Any>
{
    /// <summary>
    /// Gets the matter custom field preset include option.
    /// </summary>
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset { protected get; init; }

    /// <inheritdoc/>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterBillingMethod Input, QueryExtractorInputContext InputContext)
    {
        // The definition id is built from the matter table and the billing method field, so every
        // preset from this agent points at the same custom field definition.
        var ModelId = Frame.AggregateId([MigrationDbContextTables.MatterPacket, Custom_Matter_BillingMethod]);
        // Prefixing with the record id keeps each preset id distinct within that definition while
        // still tying it to the field.
        var Id = Frame.PrefixId(ModelId, $"{Input.Id}");

        // The ids are computed before this check, but nothing is produced unless matter custom
        // field presets are included.
        if (Include_MatterCustomFieldPreset.IsEnabled())
        {
            var Subject = GetLanguageValue(Input.Subjects);

            var Frame = new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Id = Id,
                    Subject = Subject,
                    CustomFieldDefinition =
                    {
                        Id = ModelId
                    }
                }
            };

            // Yields nothing for an invalid packet through CreateIfValid rather than failing the
            // whole conversion.
            yield return Frame.CreateIfValid();
        }
    }
}

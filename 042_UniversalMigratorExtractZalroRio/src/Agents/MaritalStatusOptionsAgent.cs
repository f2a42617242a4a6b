/*
 * Turns each marital status option into one custom field preset for the contact marriage status
 * definition, gated by the contact preset flag. The preset Id combines the definition Id with the
 * option's Id.
 */
namespace UniversalMigrator.Extract.ZalroRio.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Storage;

internal class MaritalStatusOptionsAgent : Agent<MaritalStatusOptions, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset
    {
        protected get;
        // ReSharper disable once UnusedMemberInSuper.Global
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        MaritalStatusOptions Input,
        QueryExtractorInputContext InputContext)
    {
        // Both Ids are computed before the flag check, even when nothing is yielded.
        var SourceCustomFieldDefinitionId = Frame.AggregateId(
            MigrationDbContextTables.ContactPacket,
            CustomFieldDefinitionPacketNames.Marriage_Status);
        // Built with AggregateId instead of the PrefixId used for language presets.
        var Id = Frame.AggregateId(SourceCustomFieldDefinitionId, $"{Input.Id}");

        if (FlagOptions.IsEnabled(Include_ContactCustomFieldPreset))
        {
            var Subject = GetLanguageValue(Input.Subjects);

            // Unlike the language preset, no ReferenceCode is set here.
            yield return (object?)new Frame<CustomFieldPresetPacket>
                   {
                       Original =
                       {
                           Id = Id,
                           Subject = Subject,
                           CustomFieldDefinition =
                           {
                               Id = SourceCustomFieldDefinitionId
                           }
                       }
                   }
                  .CreateIfValid();
        }
    }
}

/*
 * Turns each language option into custom field preset packets for the language definition, one
 * under the matter packet prefix and one under the contact packet prefix, but only when the matter
 * preset flag is on. Each preset points back to its definition through an Id built from the table
 * prefix and the definition name.
 */
namespace UniversalMigrator.Extract.ZalroRio.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.ZalroRio.Legacy;
using UniversalMigrator.Storage;

internal class LanguageOptionsAgent : Agent<LanguageOptions, Include_Any>
{
    public required Include_MatterCustomFieldPreset Include_MatterCustomFieldPreset
    {
        protected get;
        // ReSharper disable once UnusedMemberInSuper.Global
        init;
    }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        LanguageOptions Input,
        QueryExtractorInputContext InputContext)
    {
        // With the flag off the iterator yields nothing, so this input adds no packets.
        if (FlagOptions.IsEnabled(Include_MatterCustomFieldPreset))
        {
            var Subject = GetLanguageValue(Input.Subjects);

            // Two passes, so one input gives two presets that differ only in their definition Id
            // and their own Id.
            foreach (var PrefixId in new[]
                     {
                         MigrationDbContextTables.MatterPacket,
                         MigrationDbContextTables.ContactPacket
                     })
            {
                var SourceCustomFieldDefinitionId = Frame.AggregateId(
                    PrefixId,
                    CustomFieldDefinitionPacketNames.Language_Native);
                // The input Id is combined with the definition Id, so presets under the matter and
                // contact prefixes stay distinct.
                var Id = Frame.PrefixId(SourceCustomFieldDefinitionId, $"{Input.Id}");

                yield return (object?)new Frame<CustomFieldPresetPacket>
                {
                    Original =
                    {
                        Id = Id,
                        ReferenceCode = Input.ReferenceCode,
                        Subject = Subject,
                        CustomFieldDefinition =
                        {
                            Id = SourceCustomFieldDefinitionId
                        }
                    }
                }.CreateIfValid();
            }
        }
    }
}

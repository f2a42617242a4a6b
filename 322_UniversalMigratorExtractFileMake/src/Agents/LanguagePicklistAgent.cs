/*
 * Turns each distinct non-blank language found on cached persons into a preset for the contacts'
 * native-language custom field, gated by its include flag. Preset Ids come from GetLanguageId,
 * which PersonAgent also applies to each person's language value.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.FileMakerPro.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FileMakerPro.Agents
{
    using X = Include_Any;

    internal class LanguagePicklistAgent : Agent<string, X>
    {
        public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
        public required PersonCache Cache { protected get; init; }

        protected override async IAsyncEnumerable<object> ConvertItemAsync(string Input, QueryExtractorInputContext InputContext)
        {
            var Id = GetLanguageId(Input);

            if (Include_ContactCustomFieldPreset.IsEnabled())
            {
                // The definition Id is aggregated from the contact table and Language_Native, the
                // same pair PersonAgent uses for its custom field values, so presets and values
                // share one definition.
                yield return new Frame<CustomFieldPresetPacket>
                {
                    Original =
                    {
                        Id = Id,
                        Subject = Input,
                        CustomFieldDefinition =
                        {
                            Id = Frame.AggregateId
                            (
                                MigrationDbContextTables.ContactPacket,
                                CustomFieldDefinitionPacketNames.Language_Native
                            )
                        }
                    }
                }.Create();
            }
        }

        protected override IAsyncEnumerable<string> GetItemsAsync(CancellationToken Token)
        {
            // Distinct uses default string equality, so "English" and "english" become two
            // presets; ToList snapshots the languages before async enumeration starts.
            return Cache.Values.Select(x => x.Language).WhereIsNotBlank().Distinct().ToList().ToAsyncEnumerable();
        }
    }
}

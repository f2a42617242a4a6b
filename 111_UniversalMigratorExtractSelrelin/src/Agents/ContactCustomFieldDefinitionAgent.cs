/*
 * Produces the built-in contact custom fields as frames for the migration pipeline. GetItemsAsync
 * first yields two fixed definitions, birth date as a date and social security number as a text
 * line, when definitions are included. It then builds four picklists from the ethnicity, gender,
 * language and marital status caches when either definitions or presets are included.
 * ConvertItemAsync forwards each frame unchanged.
 */
using System.Collections.Frozen;
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Selrelin.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Selrelin.Agents;

internal class ContactCustomFieldDefinitionAgent : Agent<Frame, Include_Any>
{
    /// <summary>
    /// Gates the two fixed definitions and the picklist definitions; read again for each picklist,
    /// not cached.
    /// </summary>
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    /// <summary>
    /// Together with the definition switch, decides whether the picklist block runs at all.
    /// </summary>
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
    /// <summary>
    /// The caches' ById maps supply the entries for the picklists; they must be loaded before
    /// enumeration starts.
    /// </summary>
    public required EthnicityCache EthnicityCache { protected get; init; }
    public required GenderCache GenderCache { protected get; init; }
    public required LanguageCache LanguageCache { protected get; init; }
    public required MaritalStatusCache MaritalStatusCache { protected get; init; }

    /// <summary>
    /// One output per item: the frame built in GetItemsAsync is passed on as is.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(Frame Input, QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }

    protected override async IAsyncEnumerable<Frame> GetItemsAsync(CancellationToken Token)
    {
        // Every definition here is parented to the contact packet table, and DefinitionId combines
        // this type with the field name, so ids depend on both.
        var type = MigrationDbContextTables.ContactPacket;

        // Built-in definitions
        if (Include_ContactCustomFieldDefinition.IsEnabled())
        {
            yield return new Frame<CustomFieldDefinitionPacket>
            {
                Original =
                {
                    Id = CustomFieldHelpers.DefinitionId(CustomFieldDefinitionPacketNames.Birth_Date, type),
                    Kind = CustomFieldDefinitionPacketKind.Date,
                    Subject = CustomFieldDefinitionPacketNames.Birth_Date,
                    Parent = { Type = type },
                },
            }.Create();
            yield return new Frame<CustomFieldDefinitionPacket>
            {
                Original =
                {
                    Id = CustomFieldHelpers.DefinitionId(CustomFieldDefinitionPacketNames.SocialSecurityNumber, type),
                    Kind = CustomFieldDefinitionPacketKind.TextLine,
                    Subject = CustomFieldDefinitionPacketNames.SocialSecurityNumber,
                    Parent = { Type = type },
                },
            }.Create();
        }

        // Built-in picklists
        if (Include_ContactCustomFieldDefinition.IsEnabled() || Include_ContactCustomFieldPreset.IsEnabled())
        {
            // Both switches are passed on, so with presets on and definitions off this block still
            // runs and FromMenu receives definitions as disabled.
            var ethnicity = CustomFieldHelpers.FromMenu(CustomFieldDefinitionPacketNames.Ethnicity, type, EthnicityCache.ById, Include_ContactCustomFieldDefinition.IsEnabled(), Include_ContactCustomFieldPreset.IsEnabled());

            foreach (var custom_field in ethnicity)
            {
                yield return custom_field;
            }

            var gender = CustomFieldHelpers.FromMenu(CustomFieldDefinitionPacketNames.Gender, type, GenderCache.ById, Include_ContactCustomFieldDefinition.IsEnabled(), Include_ContactCustomFieldPreset.IsEnabled());

            foreach (var custom_field in gender)
            {
                yield return custom_field;
            }

            var language = CustomFieldHelpers.FromMenu(CustomFieldDefinitionPacketNames.Language_Native, type, LanguageCache.ById, Include_ContactCustomFieldDefinition.IsEnabled(), Include_ContactCustomFieldPreset.IsEnabled());

            foreach (var custom_field in language)
            {
                yield return custom_field;
            }

            // Marital status is the last picklist; its frames close the sequence.
            var marital = CustomFieldHelpers.FromMenu(CustomFieldDefinitionPacketNames.Marriage_Status, type, MaritalStatusCache.ById, Include_ContactCustomFieldDefinition.IsEnabled(), Include_ContactCustomFieldPreset.IsEnabled());

            foreach (var custom_field in marital)
            {
                yield return custom_field;
            }
        }
    }
}

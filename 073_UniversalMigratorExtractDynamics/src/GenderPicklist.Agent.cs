
/*
 * Turns each option of the contact gender picklist into a custom field preset record.
 * GetItemsAsync takes the options of that picklist from the shared definition cache, and
 * ConvertItemAsync yields one preset frame per option while the preset flag is on, or nothing when
 * it is off.
 */
namespace UniversalMigrator.Extract.Dynamics.Agents;

internal class GenderPicklistAgent : Agent<OptionSetDefinitionJsonOption, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
    public required ContactCustomFieldDefinitionCache CustomFieldDefinitions { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(OptionSetDefinitionJsonOption Input, QueryExtractorInputContext InputContext)
    {
        string PacketId = GetGenderId(Input.Value);

        if (FlagOptions.IsEnabled(Include_ContactCustomFieldPreset)) {
            // Every gender preset links to one definition id, built from the contact packet table
            // and the gender definition name.
            string CustomFieldDefinitionId = UniversalMigrator.Storage.Frame.AggregateId(
                MigrationDbContextTables.ContactPacket,
                CustomFieldDefinitionPacketNames.Gender);

            Frame<CustomFieldPresetPacket> Frame = new Frame<CustomFieldPresetPacket>();
            Frame.Original.Id = PacketId;
            // A missing label or localized label falls back to an empty string rather than null.
            Frame.Original.Subject = Input.Label?.UserLocalizedLabel?.Label ?? string.Empty;
            Frame.Original.Description = Input.Description?.UserLocalizedLabel?.Label ?? string.Empty;
            Frame.Original.CustomFieldDefinition.Id = CustomFieldDefinitionId;
            Frame.Source.Content = Serialize(Input);
            Frame.Source.View_Url = GetViewUrl(Input);

            Frame<CustomFieldPresetPacket> _ = Frame.Create();

            yield return _;
        }
    }

    protected override IAsyncEnumerable<OptionSetDefinitionJsonOption> GetItemsAsync(CancellationToken Token)
    {
        // Only the first picklist whose option set name matches is used, and later matches are
        // ignored.
        return (CustomFieldDefinitions.Values
            .OfType<PicklistAttributeMetadataJson>()
            .Where(x => (x.OptionSet?.Name).AsText().Equals(MigrationNames.Gender.Custom_field_definition))
            .FirstOrDefault()?.OptionSet).GetOptions()
            .ToAsyncEnumerable();
    }
}

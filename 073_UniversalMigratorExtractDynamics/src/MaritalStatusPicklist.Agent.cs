
/*
 * Turns each option of the contact marital status picklist into a custom field preset record.
 * GetItemsAsync takes the options of that picklist from the shared definition cache, and
 * ConvertItemAsync yields one preset frame per option while the preset flag is on, or nothing when
 * it is off.
 */
namespace UniversalMigrator.Extract.Dynamics.Agents;

internal class MaritalStatusPicklistAgent : Agent<OptionSetDefinitionJsonOption, Include_Any>
{
    public required Include_ContactCustomFieldPreset Include_ContactCustomFieldPreset { protected get; init; }
    public required ContactCustomFieldDefinitionCache CustomFieldDefinitions { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(OptionSetDefinitionJsonOption Input, QueryExtractorInputContext InputContext)
    {
        string PacketId = GetMaritalStatusId(Input.Value);

        if (FlagOptions.IsEnabled(Include_ContactCustomFieldPreset)) {
            // All marital status presets share one definition id, built from the contact packet
            // table and the marriage status definition name.
            string CustomFieldDefinitionId = UniversalMigrator.Storage.Frame.AggregateId(
                MigrationDbContextTables.ContactPacket,
                CustomFieldDefinitionPacketNames.Marriage_Status);

            Frame<CustomFieldPresetPacket> Frame = new Frame<CustomFieldPresetPacket>();
            Frame.Original.Id = PacketId;
            Frame.Original.Subject = Input.Label?.UserLocalizedLabel?.Label ?? string.Empty;
            // A missing description or localized label falls back to an empty string rather than
            // null.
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
        // The first picklist whose option set name matches supplies the options, and any later
        // match is skipped.
        return (CustomFieldDefinitions.Values
            .OfType<PicklistAttributeMetadataJson>()
            .Where(x => (x.OptionSet?.Name).AsText().Equals(MigrationNames.MaritalStatus.Custom_field_definition))
            .FirstOrDefault()?.OptionSet).GetOptions()
            .ToAsyncEnumerable();
    }
}

using UniversalMigrator.Storage;
using UniversalMigrator.Agents;

namespace UniversalMigrator.Extract.PcLaw2021.Agents;

internal class StaticDataAgent : Agent<object, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }
    
    protected override async IAsyncEnumerable<object> ConvertItemAsync(object Input, QueryExtractorInputContext InputContext)
    {
        // These items are already finished packets, so they are passed through unchanged.
        yield return Input;
    }

    /// <remarks>
    /// Because custom fields are not found directly within PcLaw storage, but instead stored centrally within the user INI file, we
    /// are unable to create them using conventional dynamic SQL. Instead, there are a series of hard-coded packets designed to
    /// mirror PcLaw's defaults.
    /// </remarks>
    protected override async IAsyncEnumerable<object> GetItemsAsync(CancellationToken Token)
    {
        var customDefinitionPairs = new[]
        {
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketKind.TextLine),

            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.External_ReferenceCode, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.CourtCase_Number, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Location, CustomFieldDefinitionPacketKind.TextLine),
        };

        foreach (var pair in customDefinitionPairs)
        {
            // A single pair passes if either filter includes its parent table, so the contact
            // filter can admit matter definitions and the matter filter can admit contact
            // definitions.
            if (Include_ContactCustomFieldDefinition.Includes_Parent(pair.Item1) || Include_MatterCustomFieldDefinition.Includes_Parent(pair.Item1))
            {
                var definition = new Frame<CustomFieldDefinitionPacket>()
                {
                    Original = { Id = Frame.AggregateId(pair.Item1, pair.Item2), Kind = pair.Item3, Subject = pair.Item2, Parent = { Type = pair.Item1 } }
                }.Create();

                yield return definition;
            }
        }
    }
}

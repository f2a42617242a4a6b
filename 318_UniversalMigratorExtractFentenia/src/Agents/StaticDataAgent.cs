/*
 * Emits a fixed list of three text-line custom field definitions, one for contacts and two for
 * matters, as frames that ConvertItemAsync passes through unchanged. GetItemsAsync reads no source
 * data and does not consult the token; it produces each definition only when one of the two
 * custom-field-definition includes accepts that definition's parent group.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Fentenia.Agents;

internal class StaticDataAgent : Agent<Frame, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required Include_MatterCustomFieldDefinition Include_MatterCustomFieldDefinition { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Frame Input, QueryExtractorInputContext InputContext)
    {
        yield return Input;
    }

    protected override async IAsyncEnumerable<Frame> GetItemsAsync(CancellationToken Token)
    {
        // Each tuple gives the owning table group, the field name and its kind; a new entry here
        // is emitted like the others.
        var Agents = new (string Group, string Name, string Kind)[]
        {
            (MigrationDbContextTables.ContactPacket, CustomFieldDefinitionPacketNames.Employer_Name, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.Client, CustomFieldDefinitionPacketKind.TextLine),
            (MigrationDbContextTables.MatterPacket, CustomFieldDefinitionPacketNames.External_ReferenceCode, CustomFieldDefinitionPacketKind.TextLine),
        };

        foreach ((string Group, string Name, string Kind) in Agents)
        {
            // A definition is kept if either include accepts its group, not only the include that
            // matches that group.
            if (!Include_ContactCustomFieldDefinition.Includes_Parent(Group) && !Include_MatterCustomFieldDefinition.Includes_Parent(Group))
                continue;
            // The id joins group and name, and the parent carries only its type with no id.
            yield return FrameExtensions.Create(new Frame<CustomFieldDefinitionPacket>
            {
                Original =
                {
                    Id = Frame.AggregateId(Group, Name),
                    Kind = Kind,
                    Subject = Name,
                    Parent =
                    {
                        Type = Group,
                    }
                },
            });
        }
    }
}

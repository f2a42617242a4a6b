/*
 * Turns each contact custom-field definition read from the injected query into one
 * CustomFieldDefinitionPacket frame, but only while the definition include switch is enabled.
 * GetItemsAsync streams the items, and ConvertItemAsync maps each one, keeping its serialized JSON
 * and view URL as the source.
 */
namespace UniversalMigrator.Extract.LeadDocket.Agents;

internal class ContactCustomFieldDefinitionAgent
    : Agent<ContactCustomFieldDefinitionJson, Include_Any>
{
    public required Include_ContactCustomFieldDefinition Include_ContactCustomFieldDefinition { protected get; init; }
    public required ContactCustomFieldDefinitionApiQuery Cache { protected get; init; }
    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        ContactCustomFieldDefinitionJson Input,
        QueryExtractorInputContext InputContext,
        AgentContext Context)
    {
        // Built with the same helper that ContactCustomFieldValueAgent applies to CustomFieldId,
        // so value packets can point at this definition.
        string Id = GetContactCustomFieldDefinitionId(Input.Id);

        if (Include_ContactCustomFieldDefinition.IsEnabled())
        {
            Frame<CustomFieldDefinitionPacket> result = new()
            {
                Original =
                {
                    Id = Id,
                    Kind = CustomFieldDefinitionPacketKind.Unknown,
                    ReferenceCode = Input.Code ?? String.Empty,
                    Subject = Input.FieldName ?? String.Empty,
                    Description = Input.Directions ?? String.Empty,
                },
                Source =
                {
                    Content = SerializeToString(Input),
                    View_Url = GetViewUrl(Input)
                }
            };


            yield return result.Create();
        }
    }

    protected override IAsyncEnumerable<ContactCustomFieldDefinitionJson> GetItemsAsync(CancellationToken Token)
        => Cache;
}

/*
 * Turns each matter custom field value from its query into a custom field value packet that points
 * at its owning matter and at its field definition. The typed data columns are reduced to one
 * string by taking the first non-blank column in a fixed order.
 */
namespace UniversalMigrator.Extract.MerusCase.Agents;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;


internal class MatterCustomFieldValueAgent : Agent<MatterCustomFieldValueJson, Include_Any>
{
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    public required Common.MerusCase.Caching.MatterCustomFieldValueApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        MatterCustomFieldValueJson Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient)
    {
        var matterCustomFieldValueId = GetMatterCustomFieldValueId(Input.Id);
        // The matter id is the case file id interpolated as text, so a null Case_File_Id becomes
        // an empty string.
        var matterPacketId = $"{Input.Case_File_Id}";
        var matterPacketType = MigrationDbContextTables.MatterPacket;

        if (Include_MatterCustomFieldValue.IsEnabled())
        {
            // Uses the same id helper as the definition agent, applied to Field_Id, so the value
            // links to that definition's packet.
            var matterCustomFieldDefinitionId = GetMatterCustomFieldDefinitionId(Input.Field_Id);
            // The array order sets precedence: boolean, currency, date, double, then varchar. For
            // example, a row with both a currency value and a text value keeps the currency one.
            var value = new[]
            {
                CustomFieldValuePacket.StringValue(Input.Data_Boolean),
                CustomFieldValuePacket.StringValue(Input.Data_Currency),
                CustomFieldValuePacket.StringValue(Input.Data_DateTime.Parse().AsDateTimeOffset().TryGetValue()),
                CustomFieldValuePacket.StringValue(Input.Data_Double),
                CustomFieldValuePacket.StringValue(Input.Data_VarChar)
            }.WhereIsNotBlank().Coalesce();

            // Calls CreateIfValid rather than Create, unlike the other agents, and also records a
            // view URL on the source.
            yield return new Frame<CustomFieldValuePacket>
            {
                Original =
                {
                    Id = matterCustomFieldValueId,
                    Value = value,
                    Parent = PolymorphicIds.From(matterPacketId, matterPacketType),
                    CustomFieldDefinition =
                    {
                        Id = matterCustomFieldDefinitionId
                    },
                    Created =
                    {
                        At = Input.Created.Parse().AsDateTimeOffset().TryGetValue()
                    },
                    Updated =
                    {
                        At = Input.Modified.Parse().AsDateTimeOffset().TryGetValue()
                    }
                },
                Source =
                {
                    Content = Input.Serialize(),
                    View_Url = GetViewUrl(Input)
                }
            }.CreateIfValid();
        }
    }

    protected override IAsyncEnumerable<MatterCustomFieldValueJson> GetItemsAsync(CancellationToken Token) => Cache;
}

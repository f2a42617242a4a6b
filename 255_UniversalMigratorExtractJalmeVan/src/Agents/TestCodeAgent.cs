/*
 * Emits legacy custom objects as instance packets. GetItemsAsync takes the configured definition
 * names and streams every legacy custom object for each name in turn. ConvertItemAsync then wraps
 * each object in a packet whose instance id is prefixed with its table name. A packet is produced
 * only while the test-code switch is enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

internal class TestCodeAgent : Agent<CustomObject, Include_Any>
{
    public required Include_TestCode Include_TestCode { protected get; init; }
    public required Include_CustomObjectDefinition_Name Include_CustomObjectDefinition_Name { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(CustomObject Input, QueryExtractorInputContext InputContext)
    {
        if (Include_TestCode.IsEnabled())
        {
            Frame<CustomObjectInstancePacket> output = new()
            {
                Original =
                {
                    Id = Frame.PrefixId(Input.TableName, $"{Input.Id}"),
                    CustomObjectDefinition = { Id = Input.TableName }
                },
                Source = { Content = SerializeToString(Input.Raw_Content) }
            };

            yield return output.Create();
        }
    }

    protected override async IAsyncEnumerable<CustomObject> GetItemsAsync(CancellationToken Token)
    {
        // The null-conditional access on Value and Text yields null when either is missing, which
        // then passes through EmptyIfNull. Blank names are filtered out and Distinct removes
        // repeats, so no table name is queried twice.
        List<string> names = (Include_CustomObjectDefinition_Name.Value?.Text).EmptyIfNull().WhereIsNotBlank().Distinct().ToList();

        foreach (string name in names)
            await foreach (CustomObject co in LegacyDb.ListCustomObjectAsync(name, Token).DefaultAwait())
                yield return co;
    }
}

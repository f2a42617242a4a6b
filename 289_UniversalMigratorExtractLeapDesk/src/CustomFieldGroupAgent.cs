/*
 * Converts each table from the table details cache into a custom field category packet when the
 * matter custom field category flag is enabled. The packet carries the table's Id, DocName and
 * Name, with the serialized table as source.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

using Table = AdminData.Table;

internal class CustomFieldGroupAgent : Agent<Table, Include_Any>
{
    public required Include_MatterCustomFieldCategory Include_MatterCustomFieldCategory { protected get; init; }
    public required TableDetailsCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(Table Input, QueryExtractorInputContext InputContext)
    {
        // TableId, DocName and Name are all required and throw NullReferenceException when
        // missing. TableId is checked even when the flag is off.
        var Id = Input.TableId ?? throw new NullReferenceException();

        if (FlagOptions.IsEnabled(Include_MatterCustomFieldCategory))
        {
            var Packet = new Frame<CustomFieldCategoryPacket>
            {
                Original =
                {
                    Id = Id,
                    ReferenceCode = Input.DocName ?? throw new NullReferenceException(),
                    Subject = Input.Name ?? throw new NullReferenceException()
                },
                Source = { Content = Serialize(Input) }
            }.Create();
            yield return Packet;
        }
    }

    /// <summary>
    /// SafeValues is adapted with ToAsyncEnumerable to meet the agent's async item source.
    /// </summary>
    protected override IAsyncEnumerable<Table> GetItemsAsync(CancellationToken Token) => Cache.SafeValues.ToAsyncEnumerable();
}

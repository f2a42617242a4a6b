/*
 * Turns each matter record from the matter query into migration packets: one matter packet when
 * its switch is on, then that matter's custom field value packets when their switch is on and a
 * matter schema is loaded. The base Agent pulls records from GetItemsAsync and hands each one to
 * ConvertItemAsync. ConvertItemAsync yields packets lazily, so when both switches are on a
 * matter's own packet comes out before its custom field values.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Advologix.Agents;
using UniversalMigrator.Common.SalesForceBase;
using UniversalMigrator.Connectivity.Advologix;
using UniversalMigrator.Connectivity.Advologix.Json;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Extract.SalesForceBase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Advologix.Agents;

internal class MatterAgent : Agent<MatterJson, Include_Any>
{
    public required Include_Matter Include_Matter { protected get; init; }
    public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; init; }
    /// <summary>
    /// The query object is itself the async sequence of matters that GetItemsAsync returns.
    /// </summary>
    public required MatterApiQuery Cache { protected get; init; }
    public required MatterStatusPicklistCache StatusList { protected get; init; }
    public required TableNameResolver TableNames { protected get; init; }
    public required TableApiCache Tables { protected get; init; }
    public required MatterSchemaApiCache Schemas { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        MatterJson Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient)
    {
        // The id is resolved before either switch is checked, so a null Id reaches
        // Assert.ShouldNeverHappen even when both switches are off.
        string id = Input.Id ?? Assert.ShouldNeverHappen<string>();

        if (Include_Matter.IsEnabled())
        {
            // Required source fields go through Assert.ShouldNeverHappen when null, but Closed_At
            // is copied without that check. The primary contact, stage and type are stored as bare
            // Ids on nested references rather than as copied data.
            yield return new Frame<MatterPacket>()
            {
                Original =
                {
                    Status = GetPacketStatus(Input),
                    Id = id,
                    ReferenceCode = Input.ReferenceCode ?? Assert.ShouldNeverHappen<string>(),
                    Subject = Input.Name ?? Assert.ShouldNeverHappen<string>(),
                    Description = Input.Description ??
                                  Assert.ShouldNeverHappen<string>(),
                    Date_Closed = Input.Closed_At,
                    ClientContact =
                    {
                        Id = Input.PrimaryContactId ??
                             Assert.ShouldNeverHappen<string>(),
                    },
                    MatterStage =
                    {
                        Id = Input.Stage ?? Assert.ShouldNeverHappen<string>(),
                    },
                    PracticeArea =
                    {
                        Id = Input.Type ?? Assert.ShouldNeverHappen<string>(),
                    },
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input),
                },
            }.WithMeta(Input).Create();
        }

        if (Include_MatterCustomFieldValue.IsEnabled())
        {
            // Custom field values need the matter schema; when the schema cache holds no value,
            // this step yields nothing for the matter and raises no error.
            if (Schemas.Value is { } schema)
            {
                foreach (var packet in new MatterSchemaReader().GetCustomFieldValues(Tables, TableNames, Input, schema))
                {
                    yield return packet;
                }
            }
        }
    }

    protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token) => Cache;
}

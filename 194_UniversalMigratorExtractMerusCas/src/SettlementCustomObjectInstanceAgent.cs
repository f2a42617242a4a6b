/*
 * Turns each settlement record from the cached settlement list into frames: an instance of the
 * settlement custom object that carries the serialized record, and a link from that instance to
 * its matter. Two include switches gate the two frames separately.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

internal class SettlementCustomObjectInstanceAgent : Agent<SettlementListJson, Include_Any>
{
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }

    public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { protected get; init; }

    public required SettlementListApiQuery Cache { protected get; init; }

    /// <summary>
    /// Both frames share the instance id from GetSettlementId, so the link matches the instance it
    /// belongs to.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(SettlementListJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        var CustomObjectInstanceId = CustomObjectDefinitions.GetSettlementId(Input.Id);
        var CustomObjectDefinitionId = CustomObjectDefinitions.CustomObjectType_Settlement;

        if (Include_CustomObjectInstance.IsEnabled())
        {
            var Frame = new Frame<CustomObjectInstancePacket>
            {
                Original =
                {
                    Id = CustomObjectInstanceId,
                    CustomObjectDefinition =
                    {
                        Id = CustomObjectDefinitionId,
                    },
                },
                Source =
                {
                    Content = Input.Serialize(),
                },
            }.Create();

            yield return Frame;
        }

        if (Include_CustomObjectInstanceRelatedMatter.IsEnabled())
        {
            // The case file id, formatted as a string, serves as the matter's id in the link.
            var MatterId = $"{Input.Case_File_Id}";

            // The relation reuses the instance id as its own Id, so there is one matter link per
            // settlement. Unlike the instance frame above, it is built with CreateIfValid.
            var Frame = new Frame<CustomObjectInstanceRelatedEntityPacket>
            {
                Original =
                {
                    Id = CustomObjectInstanceId,
                    CustomObjectInstance =
                    {
                        Id = CustomObjectInstanceId,
                    },
                    RelatedTo =
                    {
                        Type = MigrationDbContextTables.MatterPacket,
                        Id = MatterId,
                    },
                },
            }.CreateIfValid();

            yield return Frame;
        }
    }

    /// <summary>
    /// The cached settlement query is the item source and is returned as is, so the token is not
    /// passed on here.
    /// </summary>
    protected override IAsyncEnumerable<SettlementListJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}

/*
 * Turns each vehicle-accident record from the cached list query into up to two packets, each
 * behind its own include flag. The first is a custom-object instance that carries the serialized
 * record. The second links that instance to the matter named by the record's case file id.
 */
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;

namespace UniversalMigrator.Extract.MerusCase.Agents;

class VehicleAccidentCustomObjectInstanceAgent : Agent<VehicleAccidentListJson,Include_Any>
{
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
    public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { protected get; init; }

    public required VehicleAccidentListApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(VehicleAccidentListJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
    {
        // The instance packet and the link packet share this id, derived from the record id, and
        // the link points to the instance through it.
        string packetId = CustomObjectDefinitions.GetVehicleAccidentId(Input.Id);
        string typeId = CustomObjectDefinitions.CustomObjectType_VehicleAccident;
        if (FlagOptions.IsEnabled(Include_CustomObjectInstance))
        {
            yield return new Frame<CustomObjectInstancePacket>()
                .SetId(packetId)
                .SetCustomObjectDefinition(typeId)
                .SetSourceContext(Input.Serialize())
                .Create();
        }

        if (FlagOptions.IsEnabled(Include_CustomObjectInstanceRelatedMatter))
        {
            // The related matter is identified by the record's case file id rendered as a string.
            string relatedMatterId=$"{Input.Case_File_Id}";
            yield return new Frame<CustomObjectInstanceRelatedEntityPacket>()
                .SetId(packetId)
                .SetCustomObjectInstance(packetId)
                .SetRelatedEntity(MigrationDbContextTables.MatterPacket, relatedMatterId)
                .CreateIfValid();
        }
    }

    /// <summary>
    /// The cached query object is itself the async sequence of records that feeds ConvertItemAsync.
    /// </summary>
    protected override IAsyncEnumerable<VehicleAccidentListJson> GetItemsAsync(CancellationToken Token)
    {
        return Cache;
    }
}

/*
 * Turns each general incident from the cached list query into a custom object instance of the
 * general incident type, plus a link from that instance to its matter. GetItemsAsync hands the
 * query object straight over as the item stream. ConvertItemAsync then emits up to two packets per
 * incident, depending on the two include settings.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MerusCase.Caching;
using UniversalMigrator.Connectivity.MerusCase;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MerusCase.Agents;

class GeneralIncidentCustomObjectInstanceAgent : Agent<GeneralIncidentListJson, Include_Any>
{
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }
    public required Include_CustomObjectInstanceRelatedMatter Include_CustomObjectInstanceRelatedMatter { protected get; init; }

    public required GeneralIncidentListApiQuery Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync(
        GeneralIncidentListJson Input,
        QueryExtractorInputContext InputContext,
        ApiClient ApiClient)
    {
        // Both packets use this Id, so the link names the same instance emitted above. Because the
        // link's own Id also equals it, there is one link record per incident.
        var customObjectInstanceId = CustomObjectDefinitions
            .GetGeneralIncidentId(Input.Id);

        var customObjectType = CustomObjectDefinitions.CustomObjectType_GeneralIncident;

        if (Include_CustomObjectInstance.IsEnabled())
        {
            // The instance Id is the one the matter link below points at; the type prefix in it keeps
            // it distinct across custom object types. The raw incident JSON is kept as source content.
            yield return new Frame<CustomObjectInstancePacket>
            {
                Original =
                {
                    Id = customObjectInstanceId,

                    CustomObjectDefinition = { Id = customObjectType },
                },

                Source =
                {
                    Content = Input.Serialize()
                }
            }
            .Create();
        }

        if (Include_CustomObjectInstanceRelatedMatter.IsEnabled())
        {
            // Case_File_Id is converted to its string form through interpolation, and a null value
            // becomes an empty string.
            var matterId = $"{Input.Case_File_Id}";

            yield return new Frame<CustomObjectInstanceRelatedEntityPacket>
            {
                Original =
                {
                    Id = customObjectInstanceId,
                    CustomObjectInstance = { Id = customObjectInstanceId },
                    RelatedTo =
                    {
                        Type = MigrationDbContextTables.MatterPacket,
                        Id = matterId
                    }
                }
            }
            .CreateIfValid();
        }
    }

    /// <summary>
    /// The cached query is itself an async sequence of incidents and is returned as is, with no
    /// filtering, so every cached incident reaches ConvertItemAsync.
    /// </summary>
    protected override IAsyncEnumerable<GeneralIncidentListJson> GetItemsAsync(CancellationToken Token) => Cache;
}

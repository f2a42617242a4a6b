/*
 * Turns each value list from the injected cache into packets: a custom object definition packet,
 * and a custom object instance packet for each item in that list. Both kinds need their include
 * switch enabled and need the parent resolver to classify the list's id as a custom object
 * definition. Instances also need the list not to be a real object type. Both kinds share one
 * definition id, so instances link back to their definition.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.MFiles;
using UniversalMigrator.Connectivity.MFiles;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Extensions;


namespace UniversalMigrator.Extract.MFiles.Agents;

/// <summary>
/// <b>Source Model:</b><br/>
/// <see cref="ValueListJson"/> as custom object definition
/// </summary>
/// <remarks>
/// <b>Target Model:</b><br/>
/// <see cref="CustomObjectDefinitionPacket"/>
/// </remarks>
internal class CustomObjectDefinitionAgent : Agent<ValueListJson, Include_Any>
{
    public required Include_CustomObjectDefinition Include_CustomObjectDefinition { protected get; init; }
    public required Include_CustomObjectInstance Include_CustomObjectInstance { protected get; init; }

    public required ValueListApiCache Cache { protected get; init; }
    public required ParentIdResolver ParentIdResolver { protected get; init; }


    /// <summary>
    /// The definition and instance checks are independent, so a list can yield instances even when
    /// definition extraction is disabled, or neither kind of packet.
    /// </summary>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(ValueListJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient, VaultJson Scope)
    {
        // Computed once so each instance's CustomObjectDefinition.Id is the same value as the
        // definition packet's Id.
        string objectDefinitionId = AgentHelpers.GetObjectDefinitionId(Input);

        if (Include_CustomObjectDefinition.IsEnabled() && ParentIdResolver.GetBaseType(Input.Id) == MigrationDbContextTables.CustomObjectDefinitionPacket)
        {
            yield return new Frame<CustomObjectDefinitionPacket>()
            {
                Original =
                {
                    Id = objectDefinitionId,
                    Subject = Input.Name ?? ExceptionMessages.Unnamed,
                },
                Source =
                {
                    Content = SerializeToString(Input)
                },
            }.Create();
        }

        // Value lists flagged as real object types yield no instances here, even when they pass
        // the other two checks.
        if (Include_CustomObjectInstance.IsEnabled()
            && Input.RealObjectType == false
            && ParentIdResolver.GetBaseType(Input.Id) == MigrationDbContextTables.CustomObjectDefinitionPacket)
        {
            // The full item list is fetched in one API call per qualifying list and awaited before
            // the first instance is yielded.
            var customValues = await ApiClient.ValueListItem.ListAsync(Scope.Id, Input.Id).DefaultAwait();

            foreach (var valueListItem in customValues)
            {
                yield return new Frame<CustomObjectInstancePacket>()
                {
                    Original =
                    {
                        Id = AgentHelpers.GetObjectId(valueListItem.ValueListId, valueListItem.Id),
                        ReferenceCode = valueListItem.DisplayId ?? ExceptionMessages.Unnamed,
                        Subject = valueListItem.Name ?? ExceptionMessages.Unnamed,
                        CustomObjectDefinition =
                        {
                            Id = objectDefinitionId
                        }
                    },
                    Source =
                    {
                        Content = SerializeToString(valueListItem)
                    },
                }.Create();
            }
        }
    }

    /// <summary>
    /// Items are enumerated straight from the cache, so every cached value list reaches
    /// ConvertItemAsync.
    /// </summary>
    protected override IAsyncEnumerable<ValueListJson> GetItemsAsync(ApiClient ApiClient, CancellationToken Token)
    {
        return Cache;
    }
}

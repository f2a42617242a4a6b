/*
 * Turns cached custom-field picklist entries into custom-field preset packets. Each agent reads
 * its items directly from its injected cache. For each entry it derives an id from the cache's
 * custom index and the entry, links the packet to the field definition id derived from the same
 * index, and yields one packet only when the document file custom field preset include option is
 * enabled. The two generic bases differ only in how that id is formed. Two concrete agents bind
 * the parent-aware base to specific cache types.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Common.IManageWork.Caching;
using UniversalMigrator.Connectivity.IManageWork;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.IManageWork.Agents;

/// <summary>
/// Adds no members; it only fixes the cache type for the parent-aware base below.
/// </summary>
internal class Custom2CustomFieldDefinitionPicklistOptionAgent : CustomFieldDefinitionPicklistOptionAgent2<Custom2ApiCache>;

internal class Custom30CustomFieldDefinitionPicklistOptionAgent : CustomFieldDefinitionPicklistOptionAgent2<Custom30ApiCache>;

internal abstract class CustomFieldDefinitionPicklistOptionAgent1<TCache> : Agent<CustomJson, Include_Any>
    where TCache : CustomApiCache1
{
    public required Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { protected get; init; }

    public required TCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync
    (
        CustomJson Input,
        QueryExtractorInputContext InputContext,
        AgentContext Context
    )
    {
        // The option id comes from the entry's own id alone. It is computed before the enabled
        // check, so the lookup runs even when nothing is yielded.
        var picklist_id = AgentHelpers.GetCustomValues_Picklist(Cache.CustomIndex, Input.Id);

        if (Include_DocumentFileCustomFieldPreset.IsEnabled())
        {
            var outer_id = AgentHelpers.GetCustomId(Cache.CustomIndex);

            // A disabled entry is still emitted, marked Deleted rather than skipped. A null Id or
            // Description falls back to Agents.UNKNOWN.
            var item = new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Status = !Input.Enabled ? PacketStatus.Deleted : PacketStatus.Normal,
                    Id = picklist_id,
                    ReferenceCode = Input.Id! ?? Agents.UNKNOWN,
                    Subject = Input.Description! ?? Agents.UNKNOWN,
                    CustomFieldDefinition = { Id = outer_id },
                }
            };

            // The raw entry is serialized as source content, alongside a view URL, so the packet
            // keeps the original JSON.
            item.Source.Content = AgentHelpers.Serialize(Input);
            item.Source.View_Url = GetViewUrl(Input);

            yield return item.Create();
        }
    }

    /// <summary>
    /// The cache itself serves as the async item source.
    /// </summary>
    protected override IAsyncEnumerable<CustomJson> GetItemsAsync(CancellationToken Token) => Cache;
}

internal abstract class CustomFieldDefinitionPicklistOptionAgent2<TCache> : Agent<CustomJson, Include_Any>
    where TCache : CustomApiCache2
{
    public required Include_DocumentFileCustomFieldPreset Include_DocumentFileCustomFieldPreset { protected get; init; }

    public required TCache Cache { protected get; init; }

    protected override async IAsyncEnumerable<object> ConvertItemAsync
    (
        CustomJson Input,
        QueryExtractorInputContext InputContext,
        AgentContext Context
    )
    {
        // Unlike the first base, this passes the parent's id, which is null when Parent is null,
        // and sets AllowInvalid.
        var picklist_id = AgentHelpers.GetCustomValues_Picklist(Cache.CustomIndex, Input.Parent?.Id, Input.Id, AllowInvalid: true);

        if (Include_DocumentFileCustomFieldPreset.IsEnabled())
        {
            var outer_id = AgentHelpers.GetCustomId(Cache.CustomIndex);

            var item = new Frame<CustomFieldPresetPacket>
            {
                Original =
                {
                    Status = !Input.Enabled ? PacketStatus.Deleted : PacketStatus.Normal,
                    Id = picklist_id,
                    ReferenceCode = Input.Id! ?? Agents.UNKNOWN,
                    Subject = Input.Description! ?? Agents.UNKNOWN,
                    CustomFieldDefinition = { Id = outer_id },
                }
            };

            item.Source.Content = AgentHelpers.Serialize(Input);
            item.Source.View_Url = GetViewUrl(Input);

            yield return item.Create();
        }
    }

    protected override IAsyncEnumerable<CustomJson> GetItemsAsync(CancellationToken Token) => Cache;
}

/*
 * Deletes time activity templates from the target by id.
 */
using CYNOVIA.Clio.Caching;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Undo.Clio.Agents;

internal class TimeActivityTemplateAgent : Agent<TimeActivityTemplatePacket, long, Include_TimeActivityTemplate>
{
    /// <summary>
    /// Templates are removed through the ActivityDescriptions endpoint without caching. The reply
    /// is converted to JSON or an exception and then discarded.
    /// </summary>
    protected override async Task DeleteItemAsync(Frame<TimeActivityTemplatePacket> Input, ConcurrentInjectorAgent9Context Context,
        CachedApiClient ApiClient, long Id)
        => (await ApiClient.ActivityDescriptions.WithoutCaching.DeleteItem.WithId(Id).InvokeAsync().AsJsonOrExceptionAsync()).Ignore();
}

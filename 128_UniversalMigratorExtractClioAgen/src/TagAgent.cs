using System.Text.Json;

using CYNOVIA.Clio.Caching;
using CYNOVIA.Clio.Entities.Json;

using UniversalMigrator.Agents;
using UniversalMigrator.Common.Clio.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Clio.Agents;

/// <summary>Extraction agent that retrieves tags from the Clio API and converts them into storage frames.</summary>
internal class TagAgent : Agent<TagJson, Include_Any>
{
    /// <inheritdoc cref="Include_Tag"/>
    public required Include_Tag Include_Tag { protected get; init; }

    /// <summary>
    /// The tag synchronizer used to retrieve tag data from the Clio API.
    /// </summary>
    public required TagSynchronizer Cache { protected get; init; }

    /// <summary>
    /// Converts a <see cref="TagJson"/> into a <see cref="Frame{T}"/> instance.
    /// </summary>
    /// <param name="Input">The tag data received from the Clio API.</param>
    /// <param name="InputContext">The context containing query parameters and output path information.</param>
    /// <param name="ApiClient">The cached API client.</param>
    /// <returns>An asynchronous sequence of <see cref="Frame{T}"/> objects, each containing a tag.</returns>
    protected override async IAsyncEnumerable<object> ConvertItemAsync(TagJson Input, QueryExtractorInputContext InputContext, CachedApiClient ApiClient)
    {
        // A tag without an Id throws at once, even when tag export is off, so one bad record stops
        // conversion.
        string id = Input.Id ?? throw new InvalidOperationException();

        // With tag export off, the tag yields nothing, so it is read but never stored.
        if (Include_Tag.IsEnabled())
        {
            // A missing Name throws while this frame is being built, so no partial frame is
            // yielded.
            Frame<TagPacket> tag = new Frame<TagPacket>()
            {
                Original =
                {
                    Id = id,
                    Subject = Input.Name ?? throw new InvalidOperationException()
                },
                Source =
                {
                    Content = Serialize(Input),
                    View_Url = GetViewUrl(Input)
                }
            }
            .WithMeta(Input)
            .Create();

            yield return tag;
        }
    }

    /// <summary>
    /// Retrieves all tags from the Clio API using the cached endpoint.
    /// </summary>
    /// <param name="Token">A cancellation token to cancel the operation.</param>
    /// <returns>An asynchronous sequence of all tags available from the API.</returns>
    protected override IAsyncEnumerable<TagJson> GetItemsAsync(CancellationToken Token)
    {
        IAsyncEnumerable<TagJson> items = base.GetItemsAsync(Token);

        // The base sequence is always created first and is only replaced when the synchronizer
        // holds a CachedApiClient, so without a cache the items come from the base agent instead.
        if (Cache.ApiClient is CachedApiClient api_client)
        {
            // Tags are read from the local cache here, not fetched from the API again.
            items = api_client.Tags.Cache.WhereEnumerableAsync();
        }

        return items;
    }
}

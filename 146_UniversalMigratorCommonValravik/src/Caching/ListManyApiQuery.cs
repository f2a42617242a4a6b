/*
 * Lists child records, such as notes, addresses or participating users, for every id held in the
 * cache. It picks a per-id list call from TJson, runs it against the default API client for each
 * cached id, and merges those streams with parallelism set by AgentConcurrency.WebRequests. Only
 * items of type TJson are passed on.
 */
using System.Collections.Immutable;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Valravik.Agents;
using UniversalMigrator.Connectivity.Valravik;

namespace UniversalMigrator.Common.Valravik.Caching;

public class ListManyApiQuery<TJson, TCache> : AsyncQuery<TJson>
    where TJson : class
    where TCache : ISafeIds<string>
{
    public required ApiClientInfoResults ApiClients { protected get; init; }
    public required TCache Cache { protected get; init; }

    /// <summary>
    /// Looks up typeof(TJson) in a fixed table of list calls bound to the given client. Each entry
    /// turns a parent id into that parent's list stream. A TJson with no entry throws
    /// OperationNotImplementedForTypeException.
    /// </summary>
    protected virtual Func<string, IAsyncEnumerable<object>> GetLister(ApiClient ApiClient)
    {
        Func<string, IAsyncEnumerable<object>> Result = x => AsyncEnumerable.Empty<TJson>();
        if (new Dictionary<Type, Func<string, IAsyncEnumerable<object>>>()
        {
            [typeof(NameNoteJson)] = x => ApiClient.NameNotes(x).ListAsync(),
            [typeof(PhoneAddressJson)] = x => ApiClient.NamePhoneAddresses(x).ListAsync(),
            [typeof(PostalAddressJson)] = x => ApiClient.NamePostalAddresses(x).ListAsync(),
            [typeof(SocialAddressJson)] = x => ApiClient.NameSocialAddresses(x).ListAsync(),
            [typeof(EmailAddressJson)] = x => ApiClient.NameEmailAddresses(x).ListAsync(),
            [typeof(MatterParticipatingUserJson)] = x => ApiClient.ListMatterParticipatingUsers(x).ListAsync(),
            [typeof(MatterNoteJson)] = x => ApiClient.ListMatterNotes(x).ListAsync(),
        }.TryGetValue(typeof(TJson), out Result) == false)
        {
            throw new OperationNotImplementedForTypeException<TJson>();
        }
        return Result;
    }

    protected override async IAsyncEnumerable<TJson> GetValuesAsync(CancellationToken Token = default)
    {
        ApiClient? DefaultClient = this.ApiClients.DefaultClient;
        // With no default client the query yields nothing and calls no lister.
        if (DefaultClient != null)
        {
            Func<string, IAsyncEnumerable<object>> Lister = this.GetLister(DefaultClient);
            // Each cached id becomes its own list stream, and the streams are merged under the
            // shared web-request limit.
            await foreach (object item in Cache.SafeIds.Select(Lister).MergeAsync(() => AgentConcurrency.WebRequests).DefaultAwait())
            {
                // Listers return object, so items are cast back to TJson, and anything else is
                // skipped.
                if (item is TJson TypedItem)
                {
                    yield return TypedItem;
                }
            }
        }
    }
}

/*
 * Wraps ISubscriptionServiceAsync with EndpointCache. Card, matter and person subscriptions each
 * go through AcquireAsync with a one-entry key built from the id, together with a lambda that
 * calls the wrapped service.
 */
using System;
using System.Collections.Generic;
using System.Net.Http;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Matters;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class SubscriptionServiceAsyncCache(ISubscriptionServiceAsync Base)
    : EndpointCache<ISubscriptionServiceAsync>(Base), ISubscriptionServiceAsync
{
    public Task<RequestResult> SubscribeCard(AccessToken token, Guid requestId, string cardId)
    {
        // A null id becomes an empty string in the key, so null and "" produce the same key. The
        // access token and requestId are not part of the key, and the original, possibly null, id
        // still reaches the wrapped call.
        var cache_id = new List<string> { cardId ?? string.Empty };
        return AcquireAsync(cache_id, () => Base.SubscribeCard(token, requestId, cardId));
    }

    public Task<RequestResult> SubscribeMatterNoDocs(AccessToken token, Guid requestId, string matterId)
    {
        var cache_id = new List<string> { matterId ?? string.Empty };
        return AcquireAsync(cache_id, () => Base.SubscribeMatterNoDocs(token, requestId, matterId));
    }

    public Task<RequestResult> SubscribePerson(AccessToken token, Guid requestId, string personId)
    {
        var cache_id = new List<string> { personId ?? string.Empty };
        return AcquireAsync(cache_id, () => Base.SubscribePerson(token, requestId, personId));
    }
}

/*
 * Base for property caches that read CustomPropertyJson through the client's property endpoint for
 * the object type TJson.
 */
using System.Net.Http;
using UniversalMigrator.Connectivity.HubSpot;

namespace UniversalMigrator.Common.HubSpot.Caching;

public abstract class PropertyApiCache<TJson> : DictionaryApiCache<CustomPropertyJson>
{
    protected override Endpoint<CustomPropertyJson> GetEndpoint(ApiClient ApiClient) => ApiClient.GetPropertyEndpoint<TJson>();
}

/*
 * Wraps an ApiClient and a StorageContext, and exposes one cached endpoint for each of campaigns,
 * companies, contacts and users. Each endpoint is given this client, so it reaches the API and the
 * storage through it.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.Lawmatics;

public class CachedApiClient : DisplayClass
{
    public CachedApiClient(ApiClient ApiClient, StorageContext Context)
    {
        this.ApiClient = ApiClient;
        this.Context = Context;
        Campaigns = new(this);
        Companies = new(this);
        Contacts = new(this);
        Users = new(this);
        // Must run after the four endpoint properties are set, or the array would capture nulls.
        Endpoints = [
            Campaigns,
            Companies,
            Contacts,
            Users,
        ];
    }

    public CachedCampaignEndpoint Campaigns { get; }
    public CachedCompanyEndpoint Companies { get; }
    public CachedPersonEndpoint Contacts { get; }
    public CachedUserEndpoint Users { get; }
    protected ImmutableArray<object> Endpoints { get; }

    public ApiClient ApiClient { get; }
    public StorageContext Context { get; }
}

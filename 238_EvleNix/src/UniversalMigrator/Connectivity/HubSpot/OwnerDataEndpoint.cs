/*
 * Generic endpoint for OwnerJson items, addressed by relative path crm/v3/owners, outside the
 * objects path.
 */
using System;

namespace UniversalMigrator.Connectivity.HubSpot;

public class OwnerDataEndpoint : Endpoint<OwnerJson>
{
    protected override UriBuilder GetUri() => AbsoluteUri("crm/v3/owners");
}

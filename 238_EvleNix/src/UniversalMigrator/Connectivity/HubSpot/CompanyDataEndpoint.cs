/*
 * Generic endpoint for CompanyJson items, addressed by relative path crm/v3/objects/companies.
 */
using System;

namespace UniversalMigrator.Connectivity.HubSpot;

public class CompanyDataEndpoint : Endpoint<CompanyJson>
{
    protected override UriBuilder GetUri() => AbsoluteUri("crm/v3/objects/companies");
}

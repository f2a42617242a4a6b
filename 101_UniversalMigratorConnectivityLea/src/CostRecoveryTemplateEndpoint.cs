/*
 * Lists the cost recovery templates by reading a single options resource and returning its entries
 * as an immutable array.
 */
using System;
using System.Collections.Immutable;
using System.Threading;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.LeapDesktop.Json.Data.Activities;

namespace UniversalMigrator.Connectivity.LeapDesktop;

public class CostRecoveryTemplateEndpoint : Endpoint, ICostRecoveryTemplateEndpoint
{
    public virtual async Task<ImmutableArray<CostRecoveryTemplateJson>?> ListAsync(CancellationToken Token = default(CancellationToken))
    {
        string RequestUri = OptionsUri("Cost_Recovery_Templ");
        // The non-nullable array from the request is lifted into the nullable return type.
        return await GetJsonAsync<ImmutableArray<CostRecoveryTemplateJson>>(RequestUri, Token);
    }
}

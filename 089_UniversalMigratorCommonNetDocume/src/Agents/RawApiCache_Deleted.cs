/*
 * Lists a cabinet's raw items whose status is Deleted, using the cabinet's raw query with only
 * NevStatus overridden.
 */
using System.Collections.Generic;
using UniversalMigrator.Connectivity.NetDocuments;

namespace UniversalMigrator.Common.NetDocuments.Agents;

public class RawApiCache_Deleted : RawCache
{
    protected override IAsyncEnumerable<RawJson> GetValuesAsync(ApiClient ApiClient, string CabinetId, CabinetJson Cabinet)
    {
        // The with expression keeps every other query setting as Query returned it.
        var query = ApiClient.Raw.Query(CabinetId)
            with { NevStatus = NevStatus.Deleted };

        return query.ListAsync();
    }
}

/*
 * An endpoint for DeprecatedBillJson on ApiClient. It passes "Deprecated_Bill" to EndpointBase
 * unchanged, without the seltalio_pm__ prefix or __c suffix.
 */
using UniversalMigrator.Connectivity.SalesForceBase;
using UniversalMigrator.Connectivity.Seltalio.Json;

namespace UniversalMigrator.Connectivity.Seltalio;

public class DeprecatedBillEndpoint
    : EndpointBase<DeprecatedBillJson, ApiClient>
{
    public DeprecatedBillEndpoint()
        : base("Deprecated_Bill")
    {

    }
}

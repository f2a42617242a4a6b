/*
 * Exposes jobs, keyed by string ids, through the generic Endpoint; InvoiceEndpoint polls it.
 */
namespace UniversalMigrator.Connectivity.CosmoLex;

public class JobEndpoint : Endpoint<string, JobJson>
{
    protected override string GetPageFragment()
    {
        return Op;
    }
}

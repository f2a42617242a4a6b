/*
 * Binds OpportunityJson to its own path fragment, with every request inherited from the generic
 * endpoint.
 */
namespace UniversalMigrator.Connectivity.Keap;

public class OpportunityEndpoint
	: JsonEndpoint<OpportunityJson>
{
	protected override string GetFragment() => a.p.hv();
}

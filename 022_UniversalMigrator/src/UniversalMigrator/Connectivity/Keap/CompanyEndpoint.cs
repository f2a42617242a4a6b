/*
 * Points at companies, under the shard's API host.
 */
namespace UniversalMigrator.Connectivity.Keap;

public class CompanyEndpoint : JsonEndpoint<CompanyJson>
{
	protected override string GetFragment() => "/v1/companies";
}

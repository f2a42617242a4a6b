/*
 * Binds CompanyJson to the /company path fragment.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public class CompanyEndpoint : JsonEndpoint<CompanyJson> {
	protected override string GetFragment() => $"/company";
}

/*
 * Lists contacts under a single company: the base fragment wraps CompanyId, so each instance is
 * scoped to that company.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class CompanyContactEndpoint : Endpoint<long, CompanyJson>
	{
		public required long CompanyId { get; init; }

		protected override string BaseUriFragment() => $"{a.ay.wx()}{CompanyId}{a.ay.wy()}";
	}
}

/*
 * Documents under one matter: both paging and inserts use the path built from MatterId, and
 * Request is ignored.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class MatterDocumentEndpoint : DocumentEndpointBase
	{
		public required long MatterId { get; init; }

		string ScopeUri() => $"{a.ay.xq()}{MatterId}{a.ay.afe()}";

		protected override string PageUriFragment() => ScopeUri();

		protected override string InsertUriFragment(object Request) => ScopeUri();
	}
}

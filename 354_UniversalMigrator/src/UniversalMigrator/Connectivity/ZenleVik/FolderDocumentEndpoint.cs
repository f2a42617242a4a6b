/*
 * Documents inside one folder: paging uses a path built from FolderId, while other calls keep the
 * document base fragment.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class FolderDocumentEndpoint : DocumentEndpointBase
	{
		public required long FolderId { get; init; }

		string ScopeUri() => $"{a.ay.xj()}{FolderId}{a.ay.afe()}";

		protected override string PageUriFragment() => ScopeUri();
	}
}

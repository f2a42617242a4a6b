/*
 * Subfolders of one folder, keyed by long ids; each result is customized to reference FolderId as
 * its parent.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class FolderFolderEndpoint : Endpoint<long, DocumentFolderJson>
	{
		public required long FolderId { get; init; }

		protected override string BaseUriFragment() => $"{a.ay.xj()}{FolderId}{a.ay.xk()}";

		/// <summary>
		/// Any Folder value returned by the API is overwritten with FolderId.
		/// </summary>
		protected override DocumentFolderJson Customize(DocumentFolderJson Input) =>
			base.Customize(Input) with {Folder = new IdReferenceJson<long, DocumentFolderJson>() {Id = FolderId}};
	}
}

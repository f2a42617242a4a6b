/*
 * Endpoint for the document_folders resource, adding only its URI fragment.
 */
namespace UniversalMigrator.Connectivity.Lawmatics
{
	public class DocumentFolderEndpoint : Endpoint<DocumentFolderJson>
	{
		protected override string UriFragment()
		{
			return "document_folders";
		}
	}
}

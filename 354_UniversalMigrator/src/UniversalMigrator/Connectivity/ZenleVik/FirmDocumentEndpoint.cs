/*
 * Firm-wide documents: the document base is used as it stands, with no scope id.
 */
namespace UniversalMigrator.Connectivity.ZenleVik
{
	public class FirmDocumentEndpoint : DocumentEndpointBase
	{
	}
}

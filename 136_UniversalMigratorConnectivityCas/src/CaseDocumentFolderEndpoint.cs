/*
 * Exposes case document folder queries via QueryEndpoint, keyed by string, adding nothing.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public class CaseDocumentFolderEndpoint : QueryEndpoint<CaseDocumentFolderJson, string>
{
}

/*
 * Query endpoint for case document file records keyed by string ids.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CasePeer;

public class CaseDocumentFileEndpoint : QueryEndpoint<CaseDocumentFileJson, string>
{
}

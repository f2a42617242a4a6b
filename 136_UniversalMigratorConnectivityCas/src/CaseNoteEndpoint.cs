/*
 * Query endpoint for case notes, with all behavior inherited from QueryEndpoint.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public class CaseNoteEndpoint : QueryEndpoint<CaseNoteJson, string>
{
}

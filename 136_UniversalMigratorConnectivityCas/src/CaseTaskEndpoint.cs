/*
 * Query endpoint specialized for CaseTaskJson records, adding no members of its own.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public class CaseTaskEndpoint : QueryEndpoint<CaseTaskJson, string>
{
}

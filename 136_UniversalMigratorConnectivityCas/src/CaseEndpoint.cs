/*
 * Exposes case queries via QueryEndpoint, keyed by string, adding nothing.
 */
namespace UniversalMigrator.Connectivity.CasePeer;

public class CaseEndpoint : QueryEndpoint<CaseJson, string>
{
}

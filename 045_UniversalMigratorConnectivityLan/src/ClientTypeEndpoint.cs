/*
 * Table endpoint for client type records; adds nothing to its base.
 */
namespace UniversalMigrator.Connectivity.LandeDex;

public class ClientTypeEndpoint
: TableEndpoint<ClientTypeJson>
{
}

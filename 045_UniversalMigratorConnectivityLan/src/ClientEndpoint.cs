/*
 * Table endpoint for client records; adds nothing to its base.
 */
namespace UniversalMigrator.Connectivity.LandeDex;

public class ClientEndpoint
: TableEndpoint<ClientJson>
{
}

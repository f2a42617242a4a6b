/*
 * Table endpoint for client email address records; adds nothing to its base.
 */
namespace UniversalMigrator.Connectivity.LandeDex;

public class ClientEmailAddressEndpoint
: TableEndpoint<ClientEmailAddressJson>
{
}

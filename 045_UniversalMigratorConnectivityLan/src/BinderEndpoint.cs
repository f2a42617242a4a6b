/*
 * Binds the generic TableEndpoint to BinderJson rows without adding members.
 */
namespace UniversalMigrator.Connectivity.LandeDex;

public class BinderEndpoint : TableEndpoint<BinderJson>
{
}

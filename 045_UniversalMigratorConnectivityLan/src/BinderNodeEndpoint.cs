/*
 * Binds the generic TableEndpoint to BinderNodeJson rows without adding members.
 */
namespace UniversalMigrator.Connectivity.LandeDex;

public class BinderNodeEndpoint : TableEndpoint<BinderNodeJson>
{
}

/*
 * Binds the generic TableEndpoint to BinderTypeJson rows without adding members.
 */
namespace UniversalMigrator.Connectivity.LandeDex;

public class BinderTypeEndpoint : TableEndpoint<BinderTypeJson>
{
}

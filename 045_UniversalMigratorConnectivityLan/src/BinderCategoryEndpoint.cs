/*
 * Binds the generic TableEndpoint to BinderCategoryJson rows without adding members.
 */
namespace UniversalMigrator.Connectivity.LandeDex;

public class BinderCategoryEndpoint : TableEndpoint<BinderCategoryJson>
{
}

/*
 * Table endpoint for document category records; adds nothing to its base.
 */
namespace UniversalMigrator.Connectivity.LandeDex;

public class DocumentCategoryEndpoint
: TableEndpoint<DocumentCategoryJson>
{
}

/*
 * Points expense activity-category page requests at the "expenses/categories" relative path.
 */
namespace UniversalMigrator.Connectivity.FirmCentral;

public class ExpenseActivityCategoryEndpoint : ActivityCategoryEndpoint<ExpenseActivityCategoryJson>
{
  protected override string GetPageRelativeUri()
  {
    return "expenses/categories";
  }
}

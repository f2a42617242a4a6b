/*
 * Points the shared activity category paging at the time activity category address.
 */
namespace UniversalMigrator.Connectivity.FirmCentral
{
    public class TimeActivityCategoryEndpoint : ActivityCategoryEndpoint<TimeActivityCategoryJson>
    {
        protected override string GetPageRelativeUri()
        {
            return API.TimeActivityCategories;
        }
    }
}

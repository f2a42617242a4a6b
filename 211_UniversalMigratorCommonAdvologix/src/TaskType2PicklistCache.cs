/*
 * Picklist cache for the task subtype values, built from the Task table and the subtype
 * display-name column, alongside the description-based cache for the same table.
 */
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Advologix.Api;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Advologix.Agents
{
    public class TaskType2PicklistCache
        : PicklistItemApiCache
    {
        #region Constants

        #endregion

        #region Constructors

        public TaskType2PicklistCache()
            : base(ApiTableNameSmartColumn.Task,
                   ApiLookupItemSmartColumn.Task_Type_SubType_DisplayName)
        {
        }

        #endregion
    }
}

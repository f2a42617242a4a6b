/*
 * Picklist cache for the task type description values, built from the Task table and the type
 * description display-name column; it defines no named items of its own.
 */
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Advologix.Api;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Advologix.Agents
{
    public class TaskType1PicklistCache
        : PicklistItemApiCache
    {
        #region Constants

        #endregion

        #region Constructors

        public TaskType1PicklistCache()
            : base(ApiTableNameSmartColumn.Task,
                   ApiLookupItemSmartColumn.Task_Type_Description_DisplayName)
        {
        }

        #endregion
    }
}

/*
 * Picklist cache for the matter stage values, built on the Matter table with the stage
 * display-name column; it adds no named items beyond what the base cache provides.
 */
using UniversalMigrator.Connectivity.Advologix.Api;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Advologix.Agents
{
    public class MatterStagePicklistCache
        : PicklistItemApiCache
    {
        #region Constants

        #endregion

        #region Constructors

        public MatterStagePicklistCache()
            : base(ApiTableNameSmartColumn.Matter,
                   ApiLookupItemSmartColumn.Matter_Stage_DisplayName)
        {
        }

        #endregion
    }
}

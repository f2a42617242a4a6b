/*
 * Picklist cache for matter type values, built from the Matter table and the type display-name
 * column; it exposes only what the base cache provides.
 */
using UniversalMigrator.Connectivity.Advologix.Api;
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Common.Advologix.Agents
{
    public class MatterTypePicklistCache
        : PicklistItemApiCache
    {
        #region Constants

        #endregion

        #region Constructors

        public MatterTypePicklistCache()
            : base(ApiTableNameSmartColumn.Matter,
                   ApiLookupItemSmartColumn.Matter_Type_DisplayName)
        {
        }

        #endregion
    }
}

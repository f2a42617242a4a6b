/*
 * Caches the matter status picklist and exposes the open, closed and pending items as properties.
 * It shares the Matter table with the stage and type caches; only the display-name column passed
 * to the base constructor differs.
 */
using System;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Advologix.Api;
using UniversalMigrator.Connectivity.SalesForceBase;
using EndpointTablePicklistItems = UniversalMigrator.Connectivity.Advologix.EndpointTablePicklistItems;

namespace UniversalMigrator.Common.Advologix.Agents
{
    public class MatterStatusPicklistCache
        : PicklistItemApiCache
    {
        #region Constants

        #endregion

        #region Properties

        public PicklistItemJson Item_Open { get; private set; }

        public PicklistItemJson Item_Closed { get; private set; }

        public PicklistItemJson Item_Pending { get; private set; }

        #endregion

        #region Constructors

        public MatterStatusPicklistCache()
            : base(ApiTableNameSmartColumn.Matter,
                   ApiLookupItemSmartColumn.Matter_Status_DisplayName)
        {
        }

        #endregion

        #region Methods - Instance

        /// <summary>
        /// Calls the base initialization first and only then resolves the three status ids from
        /// ById. Until this completes, the status properties hold their default value.
        /// </summary>
        protected override async Task InitializeAsync()
        {
            await base.InitializeAsync();

            this.Item_Open =    this.ById.TryGetValue(EndpointTablePicklistItems.Matter_Status_Open);
            this.Item_Closed =  this.ById.TryGetValue(EndpointTablePicklistItems.Matter_Status_Closed);
            this.Item_Pending = this.ById.TryGetValue(EndpointTablePicklistItems.Matter_Status_Pending);
        }

        #endregion
    }
}

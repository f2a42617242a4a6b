/*
 * Caches the task priority picklist and exposes the low, normal and high items as properties,
 * which are filled once the InitializeAsync override has run. The base cache is built from the
 * Task table and the priority display-name column.
 */
using System;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Advologix.Api;
using UniversalMigrator.Connectivity.SalesForceBase;
using EndpointTablePicklistItems = UniversalMigrator.Connectivity.Advologix.EndpointTablePicklistItems;

namespace UniversalMigrator.Common.Advologix.Agents
{
    public class TaskPriorityPicklistCache
        : PicklistItemApiCache
    {
        #region Constants

        #endregion

        #region Properties

        public PicklistItemJson Item_Low { get; private set; }

        public PicklistItemJson Item_Normal { get; private set; }

        public PicklistItemJson Item_High { get; private set; }

        #endregion

        #region Constructors

        public TaskPriorityPicklistCache()
            : base(ApiTableNameSmartColumn.Task,
                   ApiLookupItemSmartColumn.Task_Priority_DisplayName)
        {
        }

        #endregion

        #region Methods - Instance

        /// <summary>
        /// Base initialization is awaited before the three ById lookups, so the priority ids are
        /// resolved against the items the base step loaded.
        /// </summary>
        protected override async Task InitializeAsync()
        {
            await base.InitializeAsync();

            this.Item_Low =    this.ById.TryGetValue(EndpointTablePicklistItems.Task_Priority_Low);
            this.Item_Normal = this.ById.TryGetValue(EndpointTablePicklistItems.Task_Priority_Normal);
            this.Item_High =   this.ById.TryGetValue(EndpointTablePicklistItems.Task_Priority_High);
        }

        #endregion
    }
}

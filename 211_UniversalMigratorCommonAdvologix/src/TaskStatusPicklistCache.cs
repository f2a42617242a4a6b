/*
 * Caches the task status picklist and exposes the incomplete, in-progress and complete items as
 * properties. It uses the same Task table as the priority and type caches and is told apart from
 * them by the status display-name column given to the base constructor.
 */
using System;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Advologix.Api;
using UniversalMigrator.Connectivity.SalesForceBase;
using EndpointTablePicklistItems = UniversalMigrator.Connectivity.Advologix.EndpointTablePicklistItems;

namespace UniversalMigrator.Common.Advologix.Agents
{
    public class TaskStatusPicklistCache
        : PicklistItemApiCache
    {
        #region Constants

        #endregion

        #region Properties

        public PicklistItemJson Item_Incomplete { get; private set; }

        public PicklistItemJson Item_InProgress { get; private set; }        

        public PicklistItemJson Item_Complete { get; private set; }

        #endregion

        #region Constructors

        public TaskStatusPicklistCache()
            : base(ApiTableNameSmartColumn.Task,
                   ApiLookupItemSmartColumn.Task_Status_DisplayName)
        {
        }

        #endregion

        #region Methods - Instance

        /// <summary>
        /// Awaits the base initialization, then resolves each status id from ById. Because the
        /// setters are private, these three assignments are the only place the properties change.
        /// </summary>
        protected override async Task InitializeAsync()
        {
            await base.InitializeAsync();

            this.Item_Incomplete = this.ById.TryGetValue(EndpointTablePicklistItems.Task_Status_Incomplete);
            this.Item_InProgress = this.ById.TryGetValue(EndpointTablePicklistItems.Task_Status_InProgress);
            this.Item_Complete =   this.ById.TryGetValue(EndpointTablePicklistItems.Task_Status_Complete);
        }

        #endregion
    }
}

/*
 * Caches the picklist items of the email message status column and exposes six well-known statuses
 * as named properties. The base cache is built from a table name and a display-name column. The
 * properties are filled only in the InitializeAsync override, after the base initialization has
 * run, so they keep their default value until that step completes. Callers that need a status read
 * the matching property instead of looking it up by id each time.
 */
using System;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Advologix.Api;
using UniversalMigrator.Connectivity.SalesForceBase;
using EndpointTablePicklistItems = UniversalMigrator.Connectivity.Advologix.EndpointTablePicklistItems;

namespace UniversalMigrator.Common.Advologix.Agents
{
    public class EmailMessageStatusPicklistCache
        : PicklistItemApiCache
    {
        #region Constants

        #endregion

        #region Properties

        /// <summary>
        /// The private setter means InitializeAsync is the only place this property changes, and
        /// the same holds for the other five status properties.
        /// </summary>
        public PicklistItemJson Item_New { get; private set; }

        public PicklistItemJson Item_Read { get; private set; }        

        public PicklistItemJson Item_Replied { get; private set; }

        public PicklistItemJson Item_Sent { get; private set; }

        public PicklistItemJson Item_Forwarded { get; private set; }

        public PicklistItemJson Item_Draft { get; private set; }

        #endregion

        #region Constructors

        public EmailMessageStatusPicklistCache()
            : base(ApiTableNameSmartColumn.EmailMessage_Status,
                   ApiLookupItemSmartColumn.EmailMessage_Status_DisplayName)
        {
        }

        #endregion

        #region Methods - Instance

        protected override async Task InitializeAsync()
        {
            await base.InitializeAsync();

            this.Item_New =       this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessage_Status_New);
            this.Item_Read =      this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessage_Status_Read);
            this.Item_Replied =   this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessage_Status_Replied);
            this.Item_Sent =      this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessage_Status_Sent);
            this.Item_Forwarded = this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessage_Status_Forwarded);
            this.Item_Draft =     this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessage_Status_Draft);
        }

        #endregion
    }
}

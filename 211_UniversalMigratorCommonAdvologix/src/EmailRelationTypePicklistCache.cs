/*
 * Caches the picklist items of the email message relation type column and exposes five address
 * roles (to, cc, bcc, from, other) as named properties. The constructor hands the relation-type
 * table name and its display-name column to the base cache. The InitializeAsync override then
 * awaits the base initialization before reading ById, so each property is resolved from the loaded
 * items.
 */
using System;
using System.Threading.Tasks;
using UniversalMigrator.Connectivity.Advologix.Api;
using UniversalMigrator.Connectivity.SalesForceBase;
using EndpointTablePicklistItems = UniversalMigrator.Connectivity.Advologix.EndpointTablePicklistItems;

namespace UniversalMigrator.Common.Advologix.Agents
{
    public class EmailRelationTypePicklistCache
        : PicklistItemApiCache
    {
        #region Constants

        #endregion

        #region Constructors

        public EmailRelationTypePicklistCache()
            : base(ApiTableNameSmartColumn.EmailMessageRelation_Type,
                   ApiLookupItemSmartColumn.EmailMessageRelation_Type_DisplayName)
        {
        }

        #endregion

        #region Properties

        public PicklistItemJson Item_ToAddress { get; private set; }

        public PicklistItemJson Item_CcAddress { get; private set; }

        public PicklistItemJson Item_BccAddress { get; private set; }

        public PicklistItemJson Item_FromAddress { get; private set; }

        public PicklistItemJson Item_OtherAddress { get; private set; }

        #endregion

        #region Methods - Instance

        /// <summary>
        /// Each property is assigned from a single id lookup. Adding a role means adding a property
        /// here and a matching id in EndpointTablePicklistItems.
        /// </summary>
        protected override async Task InitializeAsync()
        {
            await base.InitializeAsync();

            this.Item_ToAddress = this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessageRelation_Type_ToAddress);
            this.Item_CcAddress = this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessageRelation_Type_CcAddress);
            this.Item_BccAddress = this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessageRelation_Type_BccAddress);
            this.Item_FromAddress = this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessageRelation_Type_FromAddress);
            this.Item_OtherAddress = this.ById.TryGetValue(EndpointTablePicklistItems.EmailMessageRelation_Type_OtherAddress);
        }

        #endregion
    }
}

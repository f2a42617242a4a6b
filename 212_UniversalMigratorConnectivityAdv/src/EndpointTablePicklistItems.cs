/*
 * Collects picklist values in one static class: Task status and priority, EmailMessage status and
 * EmailMessageRelation type values are read from EndpointTablePicklistItemsBase, while the three
 * Matter status values are written out here as literals.
 */
using UniversalMigrator.Connectivity.SalesForceBase;

namespace UniversalMigrator.Connectivity.Advologix
{
    public static class EndpointTablePicklistItems
    {
        /// <summary>
        /// Each static property is initialised once, when this class is first used, and keeps the
        /// base value it read at that point; every name matches the base property it reads, one for
        /// one.
        /// </summary>
        public static string Task_Status_Incomplete { get; } = EndpointTablePicklistItemsBase.Task_Status_Incomplete;
        public static string Task_Status_InProgress { get; } = EndpointTablePicklistItemsBase.Task_Status_InProgress;
        public static string Task_Status_Complete { get; } = EndpointTablePicklistItemsBase.Task_Status_Complete;
        public static string Task_Priority_Low { get; } = EndpointTablePicklistItemsBase.Task_Priority_Low;
        public static string Task_Priority_Normal { get; } = EndpointTablePicklistItemsBase.Task_Priority_Normal;
        public static string Task_Priority_High { get; } = EndpointTablePicklistItemsBase.Task_Priority_High;
        /// <summary>
        /// Six EmailMessage status values, each read from the base property of the same name.
        /// </summary>
        public static string EmailMessage_Status_New { get; } = EndpointTablePicklistItemsBase.EmailMessage_Status_New;
        public static string EmailMessage_Status_Read { get; } = EndpointTablePicklistItemsBase.EmailMessage_Status_Read;
        public static string EmailMessage_Status_Replied { get; } = EndpointTablePicklistItemsBase.EmailMessage_Status_Replied;
        public static string EmailMessage_Status_Sent { get; } = EndpointTablePicklistItemsBase.EmailMessage_Status_Sent;
        public static string EmailMessage_Status_Forwarded { get; } = EndpointTablePicklistItemsBase.EmailMessage_Status_Forwarded;
        public static string EmailMessage_Status_Draft { get; } = EndpointTablePicklistItemsBase.EmailMessage_Status_Draft;
        /// <summary>
        /// Address roles for EmailMessageRelation, covering To, Cc, Bcc, From and Other, again read
        /// from the base.
        /// </summary>
        public static string EmailMessageRelation_Type_ToAddress { get; } = EndpointTablePicklistItemsBase.EmailMessageRelation_Type_ToAddress;
        public static string EmailMessageRelation_Type_CcAddress { get; } = EndpointTablePicklistItemsBase.EmailMessageRelation_Type_CcAddress;
        public static string EmailMessageRelation_Type_BccAddress { get; } = EndpointTablePicklistItemsBase.EmailMessageRelation_Type_BccAddress;
        public static string EmailMessageRelation_Type_FromAddress { get; } = EndpointTablePicklistItemsBase.EmailMessageRelation_Type_FromAddress;
        public static string EmailMessageRelation_Type_OtherAddress { get; } = EndpointTablePicklistItemsBase.EmailMessageRelation_Type_OtherAddress;

        // The matter status values of the managed package's own Matter object (advpm__Status__c).
        public static string Matter_Status_Open { get; } = "Open";
        /// <summary>
        /// Being literals, these values do not follow any change made in
        /// EndpointTablePicklistItemsBase.
        /// </summary>
        public static string Matter_Status_Closed { get; } = "Closed";
        public static string Matter_Status_Pending { get; } = "Pending";
    }
}

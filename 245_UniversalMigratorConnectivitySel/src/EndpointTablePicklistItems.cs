/*
 * Supplies the literal picklist values written into Seltalio endpoint records, and pairs by name
 * with the field names in EndpointTablePicklists (for example Task_Status_* values go in the
 * Task_Status field). Task status, task priority, e-mail message status and e-mail relation type
 * values forward to EndpointTablePicklistItemsBase, so they follow whatever the base defines. The
 * user settings and the deprecated time activity statuses are fixed literals kept here. Every
 * member is an expression-bodied static property, so the forwarded ones read the base on each
 * access.
 */
namespace UniversalMigrator.Connectivity.Seltalio
{
    public static class EndpointTablePicklistItems
    {
        /// <summary>
        /// Task status values go in the standard "Status" field of Task, not a seltalio_pm custom
        /// field.
        /// </summary>
        public static string Task_Status_Incomplete => UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistItemsBase.Task_Status_Incomplete;

        public static string Task_Status_InProgress => UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistItemsBase.Task_Status_InProgress;

        public static string Task_Status_Complete => UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistItemsBase.Task_Status_Complete;

        /// <summary>
        /// Priority values for the standard "Priority" field; low, normal and high are the only
        /// three offered here.
        /// </summary>
        public static string Task_Priority_Low => UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistItemsBase.Task_Priority_Low;

        public static string Task_Priority_Normal => UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistItemsBase.Task_Priority_Normal;

        public static string Task_Priority_High => UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistItemsBase.Task_Priority_High;

        /// <summary>
        /// E-mail message statuses must match the CRM's own standard picklist exactly, since they
        /// come from the base rather than a seltalio_pm field.
        /// </summary>
        public static string EmailMessage_Status_New => UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistItemsBase.EmailMessage_Status_New;

        public static string EmailMessage_Status_Read => UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistItemsBase.EmailMessage_Status_Read;

        public static string EmailMessage_Status_Replied => UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistItemsBase.EmailMessage_Status_Replied;

        public static string EmailMessage_Status_Sent => UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistItemsBase.EmailMessage_Status_Sent;

        public static string EmailMessage_Status_Forwarded => UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistItemsBase.EmailMessage_Status_Forwarded;

        public static string EmailMessage_Status_Draft => UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistItemsBase.EmailMessage_Status_Draft;

        /// <summary>
        /// Relation types go in the "RelationType" field and mark whether an address on a message
        /// was a to, cc, bcc, from or other recipient.
        /// </summary>
        public static string EmailMessageRelation_Type_ToAddress => UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistItemsBase.EmailMessageRelation_Type_ToAddress;

        public static string EmailMessageRelation_Type_CcAddress => UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistItemsBase.EmailMessageRelation_Type_CcAddress;

        public static string EmailMessageRelation_Type_BccAddress => UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistItemsBase.EmailMessageRelation_Type_BccAddress;

        public static string EmailMessageRelation_Type_FromAddress => UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistItemsBase.EmailMessageRelation_Type_FromAddress;

        public static string EmailMessageRelation_Type_OtherAddress => UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistItemsBase.EmailMessageRelation_Type_OtherAddress;

        /// <summary>
        /// The values a new user is given for language, locale, e-mail encoding and time zone, and
        /// the paid and unpaid statuses of the older time entry table.
        /// </summary>
        public static string User_LanguageLocale_en_US => "en_US";

        /// <summary>
        /// Returns the same "en_US" string as User_LanguageLocale_en_US, but as its own property,
        /// so each user field can be changed on its own.
        /// </summary>
        public static string User_LocaleSid_en_US => "en_US";

        public static string User_EmailEncoding_UTF_8 => "UTF-8";

        /// <summary>
        /// Time zone ids are plain strings such as "GMT" with no offset arithmetic done here.
        /// </summary>
        public static string User_TimezoneSid_GMT => "GMT";

        /// <summary>
        /// These two statuses belong to the seltalio_pm__Status__c field named by
        /// DeprecatedTimeActivity_Status.
        /// </summary>
        public static string DeprecatedTimeActivity_Status_Paid => "Paid";

        public static string DeprecatedTimeActivity_Status_Unpaid => "Unpaid";
    }
}

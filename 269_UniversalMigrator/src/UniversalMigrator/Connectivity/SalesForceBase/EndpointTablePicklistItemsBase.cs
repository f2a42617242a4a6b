/*
 * Collects the fixed string values this code uses for Task status and priority, EmailMessage
 * status and EmailMessageRelation type; each is a get-only static property set once by its
 * initializer, so every caller reads the same text.
 */
namespace UniversalMigrator.Connectivity.SalesForceBase
{
    public static class EndpointTablePicklistItemsBase
    {
        public static string Task_Status_Incomplete { get; } = "Incomplete";
        public static string Task_Status_InProgress { get; } = "In Progress";
        /// <summary>
        /// The property is named Complete but its value is "Completed", and that value is what gets
        /// compared or sent.
        /// </summary>
        public static string Task_Status_Complete { get; } = "Completed";

        public static string Task_Priority_Low { get; } = "Low";
        public static string Task_Priority_Normal { get; } = "Normal";
        public static string Task_Priority_High { get; } = "High";

        /// <summary>
        /// EmailMessage status is held as numeric codes in string form, not as labels. The property
        /// order here follows the code order.
        /// </summary>
        public static string EmailMessage_Status_New { get; } = "0";
        public static string EmailMessage_Status_Read { get; } = "1";
        public static string EmailMessage_Status_Replied { get; } = "2";
        public static string EmailMessage_Status_Sent { get; } = "3";
        public static string EmailMessage_Status_Forwarded { get; } = "4";
        public static string EmailMessage_Status_Draft { get; } = "5";

        /// <summary>
        /// Relation types are plain labels, unlike the numeric EmailMessage status codes above.
        /// </summary>
        public static string EmailMessageRelation_Type_ToAddress { get; } = "ToAddress";
        public static string EmailMessageRelation_Type_CcAddress { get; } = "CcAddress";
        public static string EmailMessageRelation_Type_BccAddress { get; } = "BccAddress";
        public static string EmailMessageRelation_Type_FromAddress { get; } = "FromAddress";
        public static string EmailMessageRelation_Type_OtherAddress { get; } = "OtherAddress";
    }
}

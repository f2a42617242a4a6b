/*
 * Maps each logical picklist to the API name of the field that holds it on its endpoint table.
 * Most names are literals, some in the seltalio_pm, seltalio_docs or lit_pi namespaces and some
 * standard field names; Task_Type2 and the four user settings forward to the base through the
 * Constants alias.
 */
using Constants = UniversalMigrator.Connectivity.SalesForceBase.EndpointTablePicklistsBase;

namespace UniversalMigrator.Connectivity.Seltalio
{
    public static class EndpointTablePicklists
    {
        public static string Event_EventType => "seltalio_pm__Event_Type__c";

        public static string Note_Topic => "seltalio_pm__Topic__c";

        public static string Role_Category => "seltalio_pm__Role_Category__c";

        public static string Intake_Status => "seltalio_pm__Status__c";

        /// <summary>
        /// The same "seltalio_pm__Status__c" name is used on Intake, Matter, ExpenseActivity and
        /// DeprecatedTimeActivity, so the table part of each property name tells them apart.
        /// </summary>
        public static string Matter_Status => "seltalio_pm__Status__c";

        public static string ExpenseActivity_Status => "seltalio_pm__Status__c";

        public static string Transaction_Account => "lit_pi__Account__c";

        public static string EmailMessageRelation_Type => "RelationType";

        public static string EmailMessage_Status => "Status";

        public static string Task_Priority => "Priority";

        public static string Task_Status => "Status";

        /// <summary>
        /// A custom field named here as a literal, while Task_Type2 comes from the base.
        /// </summary>
        public static string Task_Type1 => "Task_Type__c";

        public static string Task_Type2 => Constants.Task_Type2;

        public static string User_LanguageLocale => Constants.User_LanguageLocaleKey;

        public static string User_LocaleSid => Constants.User_LocaleSidKey;

        public static string User_EmailEncoding => Constants.User_EmailEncodingKey;

        public static string User_TimezoneSid => Constants.User_TimezoneSidKey;

        public static string DocumentFile_DocumentCategory => "seltalio_docs__Document_Category__c";

        public static string DeprecatedTimeActivity_Status => "seltalio_pm__Status__c";
    }
}

/*
 * Keeps, as compile-time constants inside one nested English class, the literal pieces for
 * printing four types whose names end in Json, plus a few lower-case plural nouns. Every label
 * after the first of a type carries its own leading comma and space, so the pieces are joined in
 * order with nothing added between them.
 */
namespace UniversalMigrator.Connectivity.Galnonix;

/// <summary>
/// Texts of the hand-written record printers (type name, " { ", ", ", "Name = "), in the form the
/// compiler gives a record's ToString, and the debugger display labels.
/// </summary>
internal static class Language
{
    internal static class English
    {
        /// <summary>The placeholder a string field holds until a value is given.</summary>
        public const string null_string = "";

        /// <summary>
        /// Joining bulk_result_type, open_initializer, received_label, 3, rejected_label and 0 in
        /// that order gives BulkResultJson { Received = 3, Rejected = 0.
        /// </summary>
        public const string open_initializer = " { ";

        public const string base_separator = ", ";

        public const string bulk_result_type = "BulkResultJson";

        public const string bulk_result_validation_type = "BulkResultValidationJson";

        public const string bulk_result_validation_item_type = "BulkResultValidationItemJson";

        public const string case_file_billing_carbon_type = "CaseFileBillingCarbonJson";

        public const string received_label = "Received = ";

        public const string rejected_label = ", Rejected = ";

        public const string admin_override_label = ", RequireAdminOverride = ";

        public const string user_override_label = ", RequireUserOverride = ";

        public const string skipped_label = ", Skipped = ";

        public const string success_label = ", Success = ";

        public const string validations_want = ", Validations = ";

        public const string warnings_want = ", Warnings = ";

        /// <summary>
        /// EntryId, TestName and Received start their groups and so carry no comma; putting a comma
        /// label first would print a stray comma right after the opening brace.
        /// </summary>
        public const string entry_id_label = "EntryId = ";

        public const string test_responses_label = ", TestResponses = ";

        public const string validation_result_label = ", ValidationResult = ";

        public const string validation_result_string_label = ", ValidationResultString = ";

        public const string test_name_label = "TestName = ";

        public const string test_result_label = ", TestResult = ";

        public const string test_result_string_label = ", TestResultString = ";

        public const string extra_data_label = ", ExtraData = ";

        public const string override_feature_label = ", OverrideFeature = ";

        /// <summary>
        /// These plural nouns carry no label punctuation: no leading comma and no trailing equals
        /// sign.
        /// </summary>
        public const string summaries = "summaries";

        public const string rejections = "rejections";

        public const string skips = "skips";

        public const string warnings = "warnings";

        public const string override_uses = "override uses";
    }
}

/*
 * Private getter and setter pairs that give the rest of the partial MigrationDataModel class
 * one-line access to its own members. Covered are the data-type inclusion flags, the project
 * connection choice, path and name strings, time zones, read-only ID lists, the current wizard
 * page and the two cancellation sources. Most pairs read and write one backing member, so a Set
 * followed by the matching Get returns the value just stored. A few do more: GetConnectionString
 * picks a string by connection type, the cache-path getters call
 * Include_CachePath_Folders.GetCachePath, and the page and database-type setters ignore their
 * argument.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Licensing;
using UniversalMigrator.Storage;
using System;
using System.Collections.ObjectModel;
using System.Collections.Immutable;
namespace UniversalMigrator.Wpf;

public partial class MigrationDataModel
{
    /// <summary>
    /// Each method in this run either returns one Include_ bool member or stores the given value
    /// into it unchanged. Nothing is validated, and no flag is linked to another. For example,
    /// setting Include_TimeActivity_Billed does not touch Include_TimeActivity.
    /// </summary>
    private void SetIncludeArInvoicePaid(bool x) => Include_ArInvoice_Paid = x;
    private bool GetIncludeArInvoiceUnpaid() => Include_ArInvoice_Unpaid;
    private void SetIncludeArInvoiceUnpaid(bool x) => Include_ArInvoice_Unpaid = x;
    private bool GetIncludeArPayment() => Include_ArPayment;
    private void SetIncludeArPayment(bool x) => Include_ArPayment = x;
    private bool GetIncludeArPaymentAllocation() => Include_ArPaymentAllocation;
    private void SetIncludeArPaymentAllocation(bool x) => Include_ArPaymentAllocation = x;
    private bool GetIncludeArInvoiceCustomFieldValue() => Include_ArInvoiceCustomFieldValue;
    private void SetIncludeArInvoiceCustomFieldValue(bool x) => Include_ArInvoiceCustomFieldValue = x;
    private bool GetIncludeActivityTag() => Include_ActivityTag;
    private void SetIncludeActivityTag(bool x) => Include_ActivityTag = x;
    private bool GetIncludeActivityTagCategory() => Include_ActivityTagCategory;
    private void SetIncludeActivityTagCategory(bool x) => Include_ActivityTagCategory = x;
    private bool GetIncludeActivityTagRelatedTimeActivity() => Include_ActivityTagRelatedTimeActivity;
    private void SetIncludeActivityTagRelatedTimeActivity(bool x) => Include_ActivityTagRelatedTimeActivity = x;
    private bool GetIncludeActivityTagRelatedExpenseActivity() => Include_ActivityTagRelatedExpenseActivity;
    private void SetIncludeActivityTagRelatedExpenseActivity(bool x) => Include_ActivityTagRelatedExpenseActivity = x;
    private bool GetIncludeActivityTagRelatedFeeActivity() => Include_ActivityTagRelatedFeeActivity;
    private void SetIncludeActivityTagRelatedFeeActivity(bool x) => Include_ActivityTagRelatedFeeActivity = x;
    private bool GetIncludeTimeActivityTemplate() => Include_TimeActivityTemplate;
    private void SetIncludeTimeActivityTemplate(bool x) => Include_TimeActivityTemplate = x;
    private bool GetIncludeTimeActivity() => Include_TimeActivity;
    private void SetIncludeTimeActivity(bool x) => Include_TimeActivity = x;
    private bool GetIncludeTimeActivityBilled() => Include_TimeActivity_Billed;
    private void SetIncludeTimeActivityBilled(bool x) => Include_TimeActivity_Billed = x;
    private bool GetIncludeTimeActivityUnbilled() => Include_TimeActivity_Unbilled;
    private void SetIncludeTimeActivityUnbilled(bool x) => Include_TimeActivity_Unbilled = x;
    /// <summary>
    /// The trailing 2 is on the method names only; this pair reads and writes
    /// Include_TimeActivityCustomFieldValue, which has no suffix.
    /// </summary>
    private bool GetIncludeTimeActivityCustomFieldValue2() => Include_TimeActivityCustomFieldValue;
    private void SetIncludeTimeActivityCustomFieldValue2(bool x) => Include_TimeActivityCustomFieldValue = x;
    private bool GetIncludeExpenseActivityTemplate() => Include_ExpenseActivityTemplate;
    private void SetIncludeExpenseActivityTemplate(bool x) => Include_ExpenseActivityTemplate = x;
    private bool GetIncludeExpenseActivity() => Include_ExpenseActivity;
    private void SetIncludeExpenseActivity(bool x) => Include_ExpenseActivity = x;
    private bool GetIncludeExpenseActivityBilled() => Include_ExpenseActivity_Billed;
    private void SetIncludeExpenseActivityBilled(bool x) => Include_ExpenseActivity_Billed = x;
    private bool GetIncludeExpenseActivityUnbilled() => Include_ExpenseActivity_Unbilled;
    private void SetIncludeExpenseActivityUnbilled(bool x) => Include_ExpenseActivity_Unbilled = x;
    /// <summary>
    /// Like the time-activity pair above, the 2 belongs only to the method names; the backing
    /// member is Include_ExpenseActivityCustomFieldValue.
    /// </summary>
    private bool GetIncludeExpenseActivityCustomFieldValue2() => Include_ExpenseActivityCustomFieldValue;
    private void SetIncludeExpenseActivityCustomFieldValue2(bool x) => Include_ExpenseActivityCustomFieldValue = x;
    private bool GetIncludeFeeActivityTemplate() => Include_FeeActivityTemplate;
    private void SetIncludeFeeActivityTemplate(bool x) => Include_FeeActivityTemplate = x;
    private bool GetIncludeFeeActivity() => Include_FeeActivity;
    private void SetIncludeFeeActivity(bool x) => Include_FeeActivity = x;
    private bool GetIncludeFeeActivityBilled() => Include_FeeActivity_Billed;
    private void SetIncludeFeeActivityBilled(bool x) => Include_FeeActivity_Billed = x;
    private bool GetIncludeFeeActivityUnbilled() => Include_FeeActivity_Unbilled;
    private void SetIncludeFeeActivityUnbilled(bool x) => Include_FeeActivity_Unbilled = x;
    private bool GetIncludeInterestBilled() => Include_Interest_Billed;
    private void SetIncludeInterestBilled(bool x) => Include_Interest_Billed = x;
    private bool GetIncludeTextSnippet() => Include_TextSnippet;
    private void SetIncludeTextSnippet(bool x) => Include_TextSnippet = x;
    private bool GetIncludeTextSnippetAssignedToUser() => Include_TextSnippetAssignedToUser;
    private void SetIncludeTextSnippetAssignedToUser(bool x) => Include_TextSnippetAssignedToUser = x;
    private bool GetIncludePhysicalDocument() => Include_PhysicalDocument;
    private void SetIncludePhysicalDocument(bool x) => Include_PhysicalDocument = x;
    private bool GetIncludePhysicalFolder() => Include_PhysicalFolder;
    private void SetIncludePhysicalFolder(bool x) => Include_PhysicalFolder = x;
    private bool GetIncludeError() => Include_Error;
    private void SetIncludeError(bool x) => Include_Error = x;

    /// <summary>
    /// Inclusion flags for the log records of contacts, matters, calendar entries, document
    /// folders, files and file versions. Each is a plain read or write of its own bool.
    /// </summary>
    private bool GetIncludeContactLog() => Include_ContactLog;
    private void SetIncludeContactLog(bool x) => Include_ContactLog = x;
    private bool GetIncludeMatterLog() => Include_MatterLog;
    private void SetIncludeMatterLog(bool x) => Include_MatterLog = x;
    private bool GetIncludeCalendarEntryLog() => Include_CalendarEntryLog;
    private void SetIncludeCalendarEntryLog(bool x) => Include_CalendarEntryLog = x;
    private bool GetIncludeDocumentFolderLog() => Include_DocumentFolderLog;
    private void SetIncludeDocumentFolderLog(bool x) => Include_DocumentFolderLog = x;
    private bool GetIncludeDocumentFileLog() => Include_DocumentFileLog;
    private void SetIncludeDocumentFileLog(bool x) => Include_DocumentFileLog = x;
    private bool GetIncludeDocumentFileVersionLog() => Include_DocumentFileVersionLog;
    private void SetIncludeDocumentFileVersionLog(bool x) => Include_DocumentFileVersionLog = x;
    /// <summary>
    /// Inclusion flags for the security records of the same six kinds of item as the log flags
    /// above, in the same order.
    /// </summary>
    private bool GetIncludeContactSecurity() => Include_ContactSecurity;
    private void SetIncludeContactSecurity(bool x) => Include_ContactSecurity = x;
    private bool GetIncludeMatterSecurity() => Include_MatterSecurity;
    private void SetIncludeMatterSecurity(bool x) => Include_MatterSecurity = x;
    private bool GetIncludeCalendarEntrySecurity() => Include_CalendarEntrySecurity;
    private void SetIncludeCalendarEntrySecurity(bool x) => Include_CalendarEntrySecurity = x;
    private bool GetIncludeDocumentFolderSecurity() => Include_DocumentFolderSecurity;
    private void SetIncludeDocumentFolderSecurity(bool x) => Include_DocumentFolderSecurity = x;
    private bool GetIncludeDocumentFileSecurity() => Include_DocumentFileSecurity;
    private void SetIncludeDocumentFileSecurity(bool x) => Include_DocumentFileSecurity = x;
    private bool GetIncludeDocumentFileVersionSecurity() => Include_DocumentFileVersionSecurity;
    private void SetIncludeDocumentFileVersionSecurity(bool x) => Include_DocumentFileVersionSecurity = x;
    private bool GetIncludeDamage() => Include_Damage;
    private void SetIncludeDamage(bool x) => Include_Damage = x;

    /// <summary>
    /// Insurance-policy flags. The policy flag and its related-matter and participating-contact
    /// flags are stored separately, so turning one on does not turn on the others.
    /// </summary>
    private bool GetIncludeInsurancePolicy() => Include_InsurancePolicy;
    private void SetIncludeInsurancePolicy(bool x) => Include_InsurancePolicy = x;
    private bool GetIncludeInsurancePolicyRelatedMatter() => Include_InsurancePolicyRelatedMatter;
    private void SetIncludeInsurancePolicyRelatedMatter(bool x) => Include_InsurancePolicyRelatedMatter = x;
    private bool GetIncludeInsurancePolicyParticipatingContact() => Include_InsurancePolicyParticipatingContact;
    private void SetIncludeInsurancePolicyParticipatingContact(bool x) => Include_InsurancePolicyParticipatingContact = x;

    /// <summary>
    /// Returns the literal "Default" on every call and reads no state.
    /// </summary>
    private string GetDefaultName() => "Default";
    private string GetAppName() => AppName;
    private LicenseEngine GetActiveLicense() => ActiveLicense;
    private void SetActiveLicense(LicenseEngine value) => ActiveLicense = value;
    /// <summary>
    /// The setter replaces the whole SupportedDatabaseTypes collection instance. Code that still
    /// holds the old instance keeps seeing the old items.
    /// </summary>
    private ObservableCollection<DatabaseConnectionType> GetConnectionTypes() => SupportedDatabaseTypes;
    private void SetConnectionTypes(ObservableCollection<DatabaseConnectionType> value) => SupportedDatabaseTypes = value;
    /// <summary>
    /// The check is true only while Project_ConnectionType is exactly SqlServer.
    /// </summary>
    private bool IsSqlServerType() => Project_ConnectionType == DatabaseConnectionType.SqlServer;
    /// <summary>
    /// The bool argument is not read. Any call, even with false, sets Project_ConnectionType to
    /// SqlServer, and the Sqlite setter below works the same way.
    /// </summary>
    private void SetSqlServerType(bool value) => Project_ConnectionType = DatabaseConnectionType.SqlServer;
    private bool IsSqliteType() => Project_ConnectionType == DatabaseConnectionType.Sqlite;
    private void SetSqliteType(bool value) => Project_ConnectionType = DatabaseConnectionType.Sqlite;

    /// <summary>
    /// Returns the connection string stored for the chosen database type. For example, with
    /// Project_ConnectionType set to Sqlite it returns Project_ConnectionString_Sqlite. Any value
    /// other than SqlServer or Sqlite falls through to the SqlServer string, so the result comes
    /// from one of these two members in every case.
    /// </summary>
    private string GetConnectionString() => Project_ConnectionType switch
    {
        DatabaseConnectionType.SqlServer => Project_ConnectionString_SqlServer,
        DatabaseConnectionType.Sqlite => Project_ConnectionString_Sqlite,
        _ => Project_ConnectionString_SqlServer,
    };

    /// <summary>
    /// This pair reads and writes SourceConnectionString, not Project_ConnectionString_SqlServer,
    /// which is the member GetConnectionString reads.
    /// </summary>
    private string GetProjectSqlServerConnectionString() => SourceConnectionString;
    private void SetProjectSqlServerConnectionString(string value) => SourceConnectionString = value;
    /// <summary>
    /// From here on, several method names differ from the members they touch. Included table names
    /// are SourceTableNames, the agent name is SourceServerName, and excluded table names are
    /// SourceSchemaNames. Go by the member each method uses.
    /// </summary>
    private ObservableCollection<string> GetIncludedTableNames() => SourceTableNames;
    private void SetIncludedTableNames(ObservableCollection<string> value) => SourceTableNames = value;
    private string GetAgentName() => SourceServerName;
    private void SetAgentName(string value) => SourceServerName = value;
    private ObservableCollection<string> GetExcludedTableNames() => SourceSchemaNames;
    private void SetExcludedTableNames(ObservableCollection<string> value) => SourceSchemaNames = value;
    /// <summary>
    /// The output folder name is stored in TargetServerName and the log file name in
    /// TargetDatabaseName.
    /// </summary>
    private string GetOutputFolderName() => TargetServerName;
    private void SetOutputFolderName(string value) => TargetServerName = value;
    private string GetLogFileName() => TargetDatabaseName;
    private void SetLogFileName(string value) => TargetDatabaseName = value;
    /// <summary>
    /// The report path is stored in TargetConnectionString2.
    /// </summary>
    private string GetReportPath() => TargetConnectionString2;
    private void SetReportPath(string value) => TargetConnectionString2 = value;
    /// <summary>
    /// Only a getter is defined for TargetTableNames, so this file gives no way to replace that
    /// collection.
    /// </summary>
    private ObservableCollection<string> GetTargetTableNames() => TargetTableNames;
    /// <summary>
    /// The staging path is stored in TargetUserName and the export path in TargetPassword.
    /// </summary>
    private string GetStagingPath() => TargetUserName;
    private void SetStagingPath(string value) => TargetUserName = value;
    private string GetExportPath() => TargetPassword;
    private void SetExportPath(string value) => TargetPassword = value;
    /// <summary>
    /// The import path is stored in SourceUserName and the template path in SourcePassword.
    /// </summary>
    private string GetImportPath() => SourceUserName;
    private void SetImportPath(string value) => SourceUserName = value;
    private string GetTemplatePath() => SourcePassword;
    private void SetTemplatePath(string value) => SourcePassword = value;
    /// <summary>
    /// Only a getter is defined here; it returns ScriptOutputPath.
    /// </summary>
    private string GetPreviewPath() => ScriptOutputPath;
    /// <summary>
    /// The user name is stored in the Text member.
    /// </summary>
    private string GetUserName() => Text;
    private void SetUserName(string value) => Text = value;
    private string GetHumanPathRoot() => HumanPathRoot;
    private void SetHumanPathRoot(string value) => HumanPathRoot = value;
    private string GetHumanPathOverride() => HumanPathOverride;
    private void SetHumanPathOverride(string value) => HumanPathOverride = value;

    /// <summary>
    /// Builds the path by passing the three Include_DocumentContent_HumanPath members, in this
    /// order, to Include_CachePath_Folders.GetCachePath. Nothing is cached here, so each call asks
    /// for the path again.
    /// </summary>
    private string GetDocumentContentHumanCachePath() => Include_CachePath_Folders.GetCachePath(Include_DocumentContent_HumanPath, Include_DocumentContent_HumanPath_Path, Include_DocumentContent_HumanPath_SubDirectory);
    private string GetDiagnosticCacheKey() => DiagnosticCacheKey;
    private string GetDiagnosticCacheLabel() => DiagnosticCacheLabel;
    private void SetDiagnosticCacheLabel(string value) => DiagnosticCacheLabel = value;
    /// <summary>
    /// Has the same shape as the human-path getter above, but uses the three
    /// Include_DiagnosticContent_CachePath members.
    /// </summary>
    private string GetDiagnosticContentCachePathComputed() => Include_CachePath_Folders.GetCachePath(Include_DiagnosticContent_CachePath, Include_DiagnosticContent_CachePath_Path, Include_DiagnosticContent_CachePath_SubDirectory);
    private string GetOutputLogAlias() => OutputLogAlias;
    private string GetOutputLogLocation() => OutputLogLocation;
    private void SetOutputLogLocation(string value) => OutputLogLocation = value;
    /// <summary>
    /// Asks GetCachePath for the path using the three Include_OutputLog_CachePath members.
    /// </summary>
    private string GetOutputLogCachePathComputed() => Include_CachePath_Folders.GetCachePath(Include_OutputLog_CachePath, Include_OutputLog_CachePath_Path, Include_OutputLog_CachePath_SubDirectory);
    private string GetOutputLogSource() => OutputLogSource;
    private string GetOutputLogTarget() => OutputLogTarget;
    private void SetOutputLogTarget(string value) => OutputLogTarget = value;
    /// <summary>
    /// Asks GetCachePath for the path using the three Include_DocumentContent_CachePath members.
    /// This is separate from the human path built from Include_DocumentContent_HumanPath above.
    /// </summary>
    private string GetDocumentContentCachePathComputed() => Include_CachePath_Folders.GetCachePath(Include_DocumentContent_CachePath, Include_DocumentContent_CachePath_Path, Include_DocumentContent_CachePath_SubDirectory);
    private string GetDocumentContentSource() => DocumentContentSource;
    private string GetDocumentContentTarget() => DocumentContentTarget;
    private void SetDocumentContentTarget(string value) => DocumentContentTarget = value;
    /// <summary>
    /// The stored value is a long. It is a different member from Wizard_Page_Index, which the page
    /// checks further down compare.
    /// </summary>
    private long GetWizardPageIndexValue() => WizardPageIndexValue;
    private void SetWizardPageIndexValue(long value) => WizardPageIndexValue = value;
    private string GetSourceRootPath() => SourceRootPath;
    private void SetSourceRootPath(string value) => SourceRootPath = value;
    /// <summary>
    /// Only a getter is defined; it returns Include_DocumentContent_RootPath_Path directly.
    /// </summary>
    private string GetDocumentContentRootPathPath() => Include_DocumentContent_RootPath_Path;
    private string GetFilterSourceName() => FilterSourceName;
    private string GetFilterTargetName() => FilterTargetName;
    private void SetFilterTargetName(string value) => FilterTargetName = value;
    private string GetFilterOutputName() => FilterOutputName;
    private void SetFilterOutputName(string value) => FilterOutputName = value;
    /// <summary>
    /// The filter time stamp is kept as a string in SourcePath. No date parsing or formatting
    /// happens here.
    /// </summary>
    private string GetFilterTimeStamp() => SourcePath;
    private void SetFilterTimeStamp(string value) => SourcePath = value;

    /// <summary>
    /// The setter swaps the whole TimeZones2 collection rather than editing its items.
    /// </summary>
    private ObservableCollection<TimeZoneInfo> GetTimeZoneList() => TimeZones2;
    private void SetTimeZoneList(ObservableCollection<TimeZoneInfo> value) => TimeZones2 = value;
    /// <summary>
    /// The source time zone can be set here, but TargetTimeZone has only a getter in this file.
    /// </summary>
    private TimeZoneInfo GetSourceTimeZone() => SourceTimeZone;
    private void SetSourceTimeZone(TimeZoneInfo value) => SourceTimeZone = value;
    private TimeZoneInfo GetTargetTimeZone() => TargetTimeZone;
    /// <summary>
    /// These getters return ImmutableList values, so callers cannot change the stored lists through
    /// what they get back. Skipped record IDs come from SkippedRecordIds and schedule offsets from
    /// ScheduleOffsets.
    /// </summary>
    private ImmutableList<int> GetIgnoredRecordIds() => SkippedRecordIds;
    private ImmutableList<TimeSpan> GetOffsetList() => ScheduleOffsets;
    /// <summary>
    /// Retry codes come from ColumnIndexes and skip codes from IgnoredIds.
    /// </summary>
    private ImmutableList<int> GetRetryCodes() => ColumnIndexes;
    private ImmutableList<int> GetSkipCodes() => IgnoredIds;
    private ImmutableList<RecordTypeConversion> GetRecordTypeConversions() => RecordTypeConversions;
    /// <summary>
    /// The status message is stored in SourcePath2 and the error message in TargetPath.
    /// </summary>
    private string GetStatusMessage() => SourcePath2;
    private void SetStatusMessage(string value) => SourcePath2 = value;
    private string GetErrorMessage() => TargetPath;
    private void SetErrorMessage(string value) => TargetPath = value;

    /// <summary>
    /// Each Is...Page check is true only while Wizard_Page_Index equals that page's index member.
    /// </summary>
    private bool IsOverviewPage() => Wizard_Page_Index == Wizard_Page_IsOverview_Index;
    /// <summary>
    /// As with the database-type setters, the bool argument is ignored. Calling any Set...Page
    /// method jumps Wizard_Page_Index to that page's index, even when false is passed.
    /// </summary>
    private void SetOverviewPage(bool value) => Wizard_Page_Index = Wizard_Page_IsOverview_Index;
    private bool IsGeneralPage() => Wizard_Page_Index == Wizard_Page_IsGeneral_Index;
    private void SetGeneralPage(bool value) => Wizard_Page_Index = Wizard_Page_IsGeneral_Index;
    private bool IsGeneralVerifyingPage() => Wizard_Page_Index == Wizard_Page_IsGeneralVerifying_Index;
    private void SetGeneralVerifyingPage(bool value) => Wizard_Page_Index = Wizard_Page_IsGeneralVerifying_Index;
    private bool IsDataSelectionPage() => Wizard_Page_Index == Wizard_Page_IsDataSelection_Index;
    private void SetDataSelectionPage(bool value) => Wizard_Page_Index = Wizard_Page_IsDataSelection_Index;
    private bool IsExportPage() => Wizard_Page_Index == Wizard_Page_IsExport_Index;
    private void SetExportPage(bool value) => Wizard_Page_Index = Wizard_Page_IsExport_Index;

    /// <summary>
    /// MigrationCancel and ValidationCancel are two separate SafeCancellationTokenSource members.
    /// The setters swap the stored reference and do not cancel or dispose the source that was there
    /// before.
    /// </summary>
    private SafeCancellationTokenSource GetCancellationSource() => MigrationCancel;
    private void SetCancellationSource(SafeCancellationTokenSource value) => MigrationCancel = value;
    private SafeCancellationTokenSource GetPendingCancellationSource() => ValidationCancel;
    private void SetPendingCancellationSource(SafeCancellationTokenSource value) => ValidationCancel = value;
    /// <summary>
    /// The last-run summary is stored in TableName.
    /// </summary>
    private string GetLastRunSummary() => TableName;
    private void SetLastRunSummary(string value) => TableName = value;
    /// <summary>
    /// Asks GetCachePath for the path using the three Filter_Ids_FromCsv_CachePath members.
    /// GetFilterIdsSource below returns FilterText instead.
    /// </summary>
    private string GetFilterIdsCachePathComputed() => Include_CachePath_Folders.GetCachePath(Filter_Ids_FromCsv_CachePath, Filter_Ids_FromCsv_CachePath_Path, Filter_Ids_FromCsv_CachePath_SubDirectory);
    private string GetFilterIdsSource() => FilterText;
    /// <summary>
    /// Returns the connection models as stored. The SqlServer one comes from SourceConnection and
    /// the Sqlite one from TargetConnection, and neither getter depends on Project_ConnectionType.
    /// </summary>
    private DatabaseConnectionModel GetSqlServerConnectionModel() => SourceConnection;
    private DatabaseConnectionModel GetSqliteConnectionModel() => TargetConnection;
    /// <summary>
    /// The destination name parts are stored as follows: table name in SourceSchema, schema in
    /// TargetSchema, prefix in MappingNote and suffix in LastError.
    /// </summary>
    private string GetDestinationTableName() => SourceSchema;
    private void SetDestinationTableName(string value) => SourceSchema = value;
    private string GetDestinationSchema() => TargetSchema;
    private void SetDestinationSchema(string value) => TargetSchema = value;
    private string GetDestinationPrefix() => MappingNote;
    private void SetDestinationPrefix(string value) => MappingNote = value;
    private string GetDestinationSuffix() => LastError;
    private void SetDestinationSuffix(string value) => LastError = value;
    /// <summary>
    /// The source name parts are stored as follows: table name in LogPath, schema in ReportPath,
    /// prefix in SourcePath3 and suffix in TargetPath2.
    /// </summary>
    private string GetSourceTableName() => LogPath;
    private void SetSourceTableName(string value) => LogPath = value;
    private string GetSourceSchema() => ReportPath;
    private void SetSourceSchema(string value) => ReportPath = value;
    private string GetSourcePrefix() => SourcePath3;
    private void SetSourcePrefix(string value) => SourcePath3 = value;
    private string GetSourceSuffix() => TargetPath2;
    private void SetSourceSuffix(string value) => TargetPath2 = value;

    /// <summary>
    /// Private property that GetActiveLicense and SetActiveLicense go through.
    /// </summary>
    private LicenseEngine ActiveLicense
    {
        // The value is kept in the licenseEngine field. Both accessors pass it straight through
        // with no null check, so a null set here is returned as null.
        get => licenseEngine;
        set => licenseEngine = value;
    }
}

/*
 * Exposes private Boolean properties on the partial MigrationDataModel. Each one is a plain
 * pass-through that reads and writes a single backing field of the class, with no checks, side
 * effects or change notification. Most map onto isImport…Enabled fields, so the property name and
 * the field it touches differ. A few, such as ConvertDates, CompressOutput and AutoRetry, map onto
 * a field of the same name. Because every property is private, only code inside MigrationDataModel
 * can reach them, and a write through one is seen by any direct read of its field.
 */
using System.ComponentModel;
using System.Windows;

namespace UniversalMigrator.Wpf
{
    public partial class MigrationDataModel
    {
        /// <summary>
        /// Setting SourceLoaded writes isImportIndexesEnabled, so both names always hold the same
        /// value.
        /// </summary>
        private bool SourceLoaded { get { return isImportIndexesEnabled; } set { isImportIndexesEnabled = value; } }

        private bool TargetSelected { get { return isImportConstraintsEnabled; } set { isImportConstraintsEnabled = value; } }

        private bool PreviewVisible { get { return isImportForeignKeysEnabled; } set { isImportForeignKeysEnabled = value; } }

        /// <summary>
        /// Backed by isBackupEnabled2.
        /// </summary>
        private bool BackupEnabled { get { return isBackupEnabled2; } set { isBackupEnabled2 = value; } }

        private bool OverwriteAllowed { get { return isImportNullsEnabled; } set { isImportNullsEnabled = value; } }

        private bool LogEnabled { get { return isImportUniqueEnabled; } set { isImportUniqueEnabled = value; } }

        private bool Validated { get { return isImportCheckEnabled; } set { isImportCheckEnabled = value; } }

        /// <summary>
        /// Completed and CancelRequested each use a field named after the property.
        /// </summary>
        private bool Completed { get { return isCompleted; } set { isCompleted = value; } }

        private bool CancelRequested { get { return isCancelRequested; } set { isCancelRequested = value; } }

        /// <summary>
        /// This private member named ReadOnly stores into isImportPermissionsEnabled.
        /// </summary>
        private bool ReadOnly { get { return isImportPermissionsEnabled; } set { isImportPermissionsEnabled = value; } }

        private bool ShowWarnings { get { return isImportOwnerEnabled; } set { isImportOwnerEnabled = value; } }

        private bool ConvertDates { get { return convertDates; } set { convertDates = value; } }

        private bool MigrateAttachments { get { return isImportProceduresEnabled; } set { isImportProceduresEnabled = value; } }

        private bool SkipDuplicates { get { return isImportFunctionsEnabled; } set { isImportFunctionsEnabled = value; } }

        private bool VerifyChecksums { get { return isImportSequencesEnabled; } set { isImportSequencesEnabled = value; } }

        private bool CompressOutput { get { return compressOutput; } set { compressOutput = value; } }

        private bool RetainHistory { get { return isImportPackagesEnabled; } set { isImportPackagesEnabled = value; } }

        private bool IncludeHiddenItems { get { return includeHiddenItems; } set { includeHiddenItems = value; } }

        private bool RecursiveScan { get { return isImportJobsEnabled; } set { isImportJobsEnabled = value; } }

        private bool PreserveTimestamps { get { return isImportAlertsEnabled; } set { isImportAlertsEnabled = value; } }

        private bool ResumeOnError { get { return isImportOperatorsEnabled; } set { isImportOperatorsEnabled = value; } }

        /// <summary>
        /// ResumeOnError and StopOnFirstError use separate fields, and nothing here keeps them from
        /// both being true.
        /// </summary>
        private bool StopOnFirstError { get { return isImportProfilesEnabled; } set { isImportProfilesEnabled = value; } }

        private bool UseTransactions { get { return isImportRolesEnabled; } set { isImportRolesEnabled = value; } }

        private bool KeepSourceFiles { get { return isImportMembersEnabled; } set { isImportMembersEnabled = value; } }

        private bool NotifyOnComplete { get { return isImportLoginsEnabled; } set { isImportLoginsEnabled = value; } }

        /// <summary>
        /// MapUsers and MapGroups write isImportMappingsEnabled and isImportSchemasEnabled
        /// respectively.
        /// </summary>
        private bool MapUsers { get { return isImportMappingsEnabled; } set { isImportMappingsEnabled = value; } }

        private bool MapGroups { get { return isImportSchemasEnabled; } set { isImportSchemasEnabled = value; } }

        private bool ExportReport { get { return exportReport; } set { exportReport = value; } }

        private bool ImportReport { get { return importReport; } set { importReport = value; } }

        private bool LockTarget { get { return isImportCollectionsEnabled; } set { isImportCollectionsEnabled = value; } }

        private bool AutoRetry { get { return autoRetry; } set { autoRetry = value; } }

        private bool ShowProgress { get { return isImportIndexModelsEnabled; } set { isImportIndexModelsEnabled = value; } }

        private bool ConfirmOverwrite { get { return confirmOverwrite; } set { confirmOverwrite = value; } }

        private bool ExcludeSystemItems { get { return excludeSystemItems; } set { excludeSystemItems = value; } }

        /// <summary>
        /// Like the other properties, a write here only changes archiveOnFinish. Bindings are not
        /// refreshed by it.
        /// </summary>
        private bool ArchiveOnFinish { get { return archiveOnFinish; } set { archiveOnFinish = value; } }
    }
}

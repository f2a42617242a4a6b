namespace UniversalMigrator.Wpf;

public partial class MigrationDataModel
{
    /// <summary>
    /// Every switch here starts false and both strings start null, because no property has an
    /// initializer. A fresh model therefore enables nothing until its values are set.
    /// </summary>
    public string importPrefix { get; set; }
    public bool isImportPrefixEnabled { get; set; }
    public bool isImportCreateEnabled { get; set; }

    public bool isImportUpdateEnabled { get; set; }
    public bool isImportDeleteEnabled { get; set; }
    public bool isImportSkipErrorsEnabled { get; set; }
    public bool isImportTransactionEnabled { get; set; }

    public bool isImportBatchEnabled { get; set; }
    public bool isImportIdentityEnabled { get; set; }

    public bool isImportTriggersEnabled { get; set; }
    public bool isImportIndexesEnabled { get; set; }
    public bool isImportConstraintsEnabled { get; set; }
    public bool isImportForeignKeysEnabled { get; set; }
    public bool isBackupEnabled2 { get; set; }

    public bool isImportNullsEnabled { get; set; }
    public bool isImportUniqueEnabled { get; set; }
    public bool isImportCheckEnabled { get; set; }
    public bool isCompleted { get; set; }
    public bool isCancelRequested { get; set; }
    public bool isImportPermissionsEnabled { get; set; }
    /// <summary>
    /// This is null until assigned, like importPrefix, so readers must handle null as well as
    /// empty.
    /// </summary>
    public string importOwnerName { get; set; }
    public bool isImportOwnerEnabled { get; set; }
    public bool convertDates { get; set; }
    public bool isImportProceduresEnabled { get; set; }
    public bool isImportFunctionsEnabled { get; set; }
    public bool isImportSequencesEnabled { get; set; }

    public bool compressOutput { get; set; }
    public bool isImportPackagesEnabled { get; set; }
    public bool includeHiddenItems { get; set; }
    public bool isImportJobsEnabled { get; set; }
}

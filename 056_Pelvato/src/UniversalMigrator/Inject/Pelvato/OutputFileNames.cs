/*
 * Names the output files of an injection run, with one read-only property per file kind. Each
 * property asks the string pool again on every read; none caches the value.
 */
namespace UniversalMigrator.Inject.Pelvato;

static class OutputFileNames
{
    public static string ImportCheck => Localization.StringPool.GetString30();

    public static string PracticeAreas_Available => Localization.StringPool.GetString31();

    public static string Contacts => Localization.StringPool.GetString32();

    public static string DocumentVersions => Localization.StringPool.GetString33();

    public static string DocumentFolders => Localization.StringPool.GetString34();

    public static string Events => Localization.StringPool.GetString35();

    /// <summary>
    /// Invoice output is split from the billed time, expense and adjustment files that follow.
    /// </summary>
    public static string Invoices => Localization.StringPool.GetString36();
    public static string BilledTimeEntries => Localization.StringPool.GetString37();
    public static string BilledExpenseEntries => Localization.StringPool.GetString38();
    public static string BilledAdjustmentEntries => Localization.StringPool.GetString39();

    /// <summary>
    /// Unbilled entries get separate files from the billed ones above.
    /// </summary>
    public static string UnbilledTimeEntries => Localization.StringPool.GetString40();
    public static string UnbilledExpenseEntries => Localization.StringPool.GetString41();

    /// <summary>
    /// Matter data spans four files: matters, notes, participants and rates.
    /// </summary>
    public static string Matters => Localization.StringPool.GetString42();
    public static string MatterNotes => Localization.StringPool.GetString43();
    public static string MatterParticipant => Localization.StringPool.GetString44();
    public static string MatterRates => Localization.StringPool.GetString45();

    /// <summary>
    /// Tag configurations and tag values are written to separate files.
    /// </summary>
    public static string MatterTagConfigs => Localization.StringPool.GetString46();
    public static string MatterTags => Localization.StringPool.GetString47();

    public static string TaskEntries => Localization.StringPool.GetString48();

    public static string Users => Localization.StringPool.GetString49();
}

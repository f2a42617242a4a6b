// Stand-in for the hidden text table UrlTemplate: the original table is not in this repository, so
// every accessor returns string.Empty.
namespace UniversalMigrator.Connectivity.LollyLaw;

internal static class UrlTemplate
{
    public static string CaseTypePage() => string.Empty;

    public static string CommunicationsByContact() => string.Empty;

    public static string ContactById() => string.Empty;

    public static string ContactPage() => string.Empty;

    public static string GroupList() => string.Empty;

    public static string InvoicePDF() => string.Empty;

    public static string InvoicePDFSuffix() => string.Empty;

    public static string InvoicePage() => string.Empty;

    public static string MatterById() => string.Empty;

    public static string MatterPage() => string.Empty;

    public static string RelationsSuffix() => string.Empty;

    public static string TaskEntryPage() => string.Empty;
}

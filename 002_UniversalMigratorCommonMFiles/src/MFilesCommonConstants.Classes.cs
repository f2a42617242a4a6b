/*
 * Exposes, under MFilesCommonConstants.Classes, 25 public accessors that forward one-to-one to the
 * same-named methods on the internal EncodedStrings type. Each call returns the string
 * EncodedStrings has cached, or decodes and caches it on the first call, so later calls return the
 * stored value.
 */
namespace UniversalMigrator.Common.MFiles;

public static partial class MFilesCommonConstants
{
    /// <summary>
    /// These are methods rather than constants, so the first call to any of them runs the
    /// EncodedStrings static constructor, while each string is still decoded only when its own
    /// method is first called.
    /// </summary>
    public static class Classes
    {
        public static string DefaultProductionClass() => EncodedStrings.DefaultProductionClass();
        public static string ArticleClass() => EncodedStrings.ArticleClass();
        public static string EldaPrintMessageClass() => EncodedStrings.EldaPrintMessageClass();
        public static string EmailClass() => EncodedStrings.EmailClass();
        public static string EmailAttachmentClass() => EncodedStrings.EmailAttachmentClass();
        public static string MovementTableClass() => EncodedStrings.MovementTableClass();
        public static string PublicServiceObligationClass() => EncodedStrings.PublicServiceObligationClass();
        public static string PublicServiceObligation2nd195Class() => EncodedStrings.PublicServiceObligation2nd195Class();
        public static string PublicServiceCommitment95Class() => EncodedStrings.PublicServiceCommitment95Class();
        public static string ReportClass() => EncodedStrings.ReportClass();
        public static string PSOOrderClass() => EncodedStrings.PSOOrderClass();
        public static string SalesInvoiceClass() => EncodedStrings.SalesInvoiceClass();
        public static string RecurringSalesInvoiceClass() => EncodedStrings.RecurringSalesInvoiceClass();
        public static string HandbookInstalmentClass() => EncodedStrings.HandbookInstalmentClass();
        public static string RailOperationClass() => EncodedStrings.RailOperationClass();
        public static string RailOperationReportClass() => EncodedStrings.RailOperationReportClass();
        public static string SalesTaxesReportClass() => EncodedStrings.SalesTaxesReportClass();
        public static string TransitionsTaxablePersonsWorkClass() => EncodedStrings.TransitionsTaxablePersonsWorkClass();
        public static string TransitionsRegistrationWorkClass() => EncodedStrings.TransitionsRegistrationWorkClass();
        public static string PsoReportEmailGenerationTaskClass() => EncodedStrings.PsoReportEmailGenerationTaskClass();
        public static string PsoReportPdfGenerationTaskClass() => EncodedStrings.PsoReportPdfGenerationTaskClass();
        public static string PsoReportPrintTaskClass() => EncodedStrings.PsoReportPrintTaskClass();
        public static string PsoCashflowEntryClass() => EncodedStrings.PsoCashflowEntryClass();
        /// <summary>
        /// Its slice has length zero, so this always returns an empty string, and any lookup or
        /// comparison by it matches an empty name.
        /// </summary>
        public static string PsoOrderSupplementClass() => EncodedStrings.PsoOrderSupplementClass();
        /// <summary>
        /// Last forwarder; EncodedStrings slots 25 to 30 have no counterpart in this type.
        /// </summary>
        public static string DashboardReportClass() => EncodedStrings.DashboardReportClass();
    }
}

using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.TransactionSearch;

/// <json>
/// {
///   "Office": {
///     "GeneralLedgerReportItems": [
///       // see GeneralLedgerReportItemJson
///     ]
///   },
///   "Trust": {
///     "Reconciliation": {
///         "GeneralLedgerReportItems": [
///         // see GeneralLedgerReportItemJson
///       ]
///     }
///   },
///   "ControlledMoney": {
///     "GeneralLedgerReportItems": [
///       // see GeneralLedgerReportItemJson
///     ]
///   },
///   "TrustInvestmentsMoney": { "GeneralLedgerReportItems": [ ] }
/// }
/// </json>
public record TransactionSearchResponseJson : JsonRecord
{
    /// <summary>
    /// Each property matches one money type in the response; Trust nests its ledger items under
    /// Reconciliation, unlike the others. TrustInvestmentsMoney may come back with an empty item
    /// list.
    /// </summary>
    public OfficeJson Office { get; init; }
    public TrustJson Trust { get; init; }
    public ControlledMoneyJson ControlledMoney { get; init; }
    public TrustInvestmentsMoneyJson TrustInvestmentsMoney { get; init; }
}

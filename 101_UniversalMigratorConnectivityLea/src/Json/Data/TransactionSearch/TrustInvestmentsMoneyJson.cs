using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.TransactionSearch;

/// <summary>
/// Represents trust investment money data from a trust account.
/// </summary>
public record TrustInvestmentsMoneyJson : JsonRecord;

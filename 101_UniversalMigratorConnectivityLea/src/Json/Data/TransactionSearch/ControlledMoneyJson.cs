using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.TransactionSearch;

/// <summary>
/// Represents controlled money data from a trust account.
/// </summary>
public record ControlledMoneyJson : JsonRecord;

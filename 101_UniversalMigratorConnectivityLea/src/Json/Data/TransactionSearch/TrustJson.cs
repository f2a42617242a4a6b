using System.Text.Json;

namespace UniversalMigrator.Connectivity.LeapDesktop.Json.Data.TransactionSearch;

/// <summary>
/// Represents a trust account.
/// </summary>
public record TrustJson : JsonRecord;

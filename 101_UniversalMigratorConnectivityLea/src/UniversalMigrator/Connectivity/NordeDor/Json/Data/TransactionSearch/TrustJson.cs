using System.Text.Json;

namespace UniversalMigrator.Connectivity.NordeDor.Json.Data.TransactionSearch;

/// <summary>
/// Represents a trust account.
/// </summary>
public record TrustJson : JsonRecord;

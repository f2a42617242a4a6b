namespace UniversalMigrator.Connectivity.Zoho;

/// <summary>
/// Base of the records that hold a resource's "attributes".
/// </summary>
public record JsonAttributes : JsonRecord;

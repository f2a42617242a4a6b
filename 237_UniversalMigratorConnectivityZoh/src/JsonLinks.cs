namespace UniversalMigrator.Connectivity.Zoho;

/// <summary>
/// Base of the records that hold a resource's "links".
/// </summary>
public record JsonLinks : JsonRecord;

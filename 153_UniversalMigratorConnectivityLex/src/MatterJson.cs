namespace UniversalMigrator.Connectivity.LexWorkplace;

/// <summary>
/// A matter, keyed by its numeric id.
/// </summary>
public record MatterJson : JsonRecord<long>;

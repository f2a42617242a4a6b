namespace UniversalMigrator.Connectivity.NetDocuments;

/// <summary>
/// A request body that carries one record under Data, e.g. the user to add.
/// </summary>
public record DataJson<T>(T Data) : JsonRecord;

namespace UniversalMigrator.Connectivity.LexWorkplace;

/// <summary>
/// A background job; <see cref="JobData"/> holds its result (JSON text) once it has finished.
/// </summary>
public record JobJson : JsonRecord<long>
{
    public string? JobData { get; init; }
}

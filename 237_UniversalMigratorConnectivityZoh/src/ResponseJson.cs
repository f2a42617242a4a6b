namespace UniversalMigrator.Connectivity.Zoho;

/// <summary>
/// The body of every API reply: the requested resource, or list of resources, under "data".
/// </summary>
public record ResponseJson<T> : JsonRecord
{
    public T? Data { get; init; }
}

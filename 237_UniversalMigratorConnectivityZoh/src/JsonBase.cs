namespace UniversalMigrator.Connectivity.Zoho;

/// <summary>
/// A resource as the API returns it: its id, with the fields under "attributes" and the links
/// under "links".
/// </summary>
public record JsonBase<TAttributes, TLinks> : JsonRecord<string?>
    where TAttributes : JsonAttributes
    where TLinks : JsonLinks
{
    public TAttributes? Attributes { get; init; }

    public TLinks? Links { get; init; }
}

namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// A ZenleVik Endpoint.
/// </summary>
public abstract class Endpoint
    : DisplayClass
{
    /// <summary>
    /// Gets or sets the <see cref="ApiClient"/>;
    /// </summary>
    public required ApiClient ApiClient { get; init; }

    /// <summary>
    /// Initializes a new instance of the <see cref="Endpoint"/> class.
    /// </summary>
    protected Endpoint()
    {
    }
}

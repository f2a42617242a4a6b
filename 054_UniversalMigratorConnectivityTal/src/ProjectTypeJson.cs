namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
///     The JSON model for data ported from Tallerel's `/nvrs/v2/projectTypes` API response.
/// </summary>
public record ProjectTypeJson : JsonBase<long>
{
    public string Name { get; init; } = "";
    public bool IsFavorite { get; init; }

    /// <summary>
    /// The debugger summary shows the type name followed by its favorite flag.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Name)
            .Status.IsFavorite(this.IsFavorite);
}

namespace UniversalMigrator.Connectivity.Tallerel;

/// <summary>
///     The JSON model for data ported from Tallerel's `/nvrs/v2/projectTypes/{id}/phases` API response.
/// </summary>
public record ProjectPhaseJson : JsonBase<long>
{
    public string? Name { get; init; }
    public bool IsPermanent { get; init; }
    public long SortOrder { get; init; }

    /// <summary>
    /// Appends the phase name after whatever the base summary holds; a null name is passed through
    /// as is.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(this.Name);
}

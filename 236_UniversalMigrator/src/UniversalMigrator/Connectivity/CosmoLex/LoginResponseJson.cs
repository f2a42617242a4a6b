namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// CosmoLex login response data.
/// </summary>
public record LoginResponseJson : DisplayRecord
{
    /// <summary>
    /// URL to redirect to.
    /// </summary>
    public string? RedirectUrl { get; init; } = default!;

    /// <summary>
    /// Whether the API reported success.
    /// </summary>
    public bool Success { get; init; } = default!;

    /// <summary>
    /// Success adds a prefix marker; the redirect URL goes into the data section.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base
        .GetDebuggerDisplayBuilder(Builder)
        .Prefix.AddExpression(Success, $$"""{{nameof(Success)}}!""")
        .Data.Add(RedirectUrl)
        ;
}

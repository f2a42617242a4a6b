namespace UniversalMigrator.Connectivity.ZenleVik;

/// <summary>
/// Represents a ZenleVik Application.
/// </summary>
public record Application
    : DisplayRecord
{
    /// <summary>
    /// Gets or sets the <see cref="Shard"/>.
    /// </summary>
    public required Shard Shard { get; init; }

    /// <summary>
    /// Gets or sets the <see cref="Application"/> name.
    /// </summary>
    public required string Name { get; init; }

    /// <summary>
    /// Gets or sets the <see cref="Application"/> key.
    /// </summary>
    public required string Key { get; init; }

    /// <summary>
    /// Gets or sets the <see cref="Application"/> secret.
    /// </summary>
    public required string Secret { get; init; }

    /// <summary>
    /// Gets or sets the <see cref="Application"/> redirect URI.
    /// </summary>
    public required string RedirectUri { get; init; }


    /// <inheritdoc cref="DisplayClass.GetDebuggerDisplayBuilder(DisplayBuilder)"/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The key serves as the identifier in debugger output; the secret is left out of it.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Id.Add(this.Key)
            .Data.Add(this.Name)
            .Postfix.Add(this.RedirectUri);
    }
}

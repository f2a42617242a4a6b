namespace UniversalMigrator.Connectivity.ZenleVik;

using System;
using System.Dynamic;
using System.Text.Json;

/// <summary>Abstract base for write command objects submitted to the ZenleVik v1 REST API.</summary>
public abstract record Command : CommandBase
{
    /// <summary>Optional creation timestamp override.</summary>
    public Optional<DateTimeOffset> Created_At { get; init; } = new();

    /// <summary>Optional last-updated timestamp override.</summary>
    public Optional<DateTimeOffset> Updated_At { get; init; } = new();

    /// <summary>Optional creator user ID override.</summary>
    public Optional<String> Created_By_Id { get; init; } = new();

    /// <summary>Optional last-updater user ID override.</summary>
    public Optional<String> Updated_By_Id { get; init; } = new();

    /// <inheritdoc />
    protected override ExpandoObject GetNextContent()
        => base.GetNextContent()
            .McAdd(Created_At, a.ay.afq())
            .McAdd(Updated_At, a.ay.afr())
            .McAdd(Created_By_Id, a.ay.afs())
            .McAdd(Updated_By_Id, a.ay.aft());
}

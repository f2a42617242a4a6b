using System.Diagnostics.CodeAnalysis;

namespace UniversalMigrator.Connectivity.Bill4Time;

/// <summary>
/// Represents a single Bill4Time instance as managed by the Bill4TimeWebApi/Rest API.
/// </summary>
public record Shard : DisplayRecord
{
    public Shard()
    {
    }

    /// <summary>
    /// Copy constructor used by record "with" expressions; it sets both required members so the
    /// copy compiles without an initializer.
    /// </summary>
    [SetsRequiredMembers]
    protected Shard(Shard original) : base(original)
    {
        Name = original.Name;
        HostName = original.HostName;
    }

    /// <summary>
    /// Shows the name, with the host name after it.
    /// </summary>
    [DebuggerStepThrough, ExcludeFromCodeCoverage, StackTraceHidden]
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(HostName);

    /// <summary>
    /// Look-up using <see cref="Name"/> for it's <see cref="HostName"/>.
    /// </summary>
    public required string Name { get; init; }

    /// <summary>
    /// The suggest fully qualified host name to use when contacting this Bill4Time instance.
    /// </summary>
    public required string HostName { get; init; }
};

/// <summary>
/// Utilities for working with Bill4Time "Shards".
/// </summary>
public static class Shards
{
    /// <summary>
    /// The default Shard, for operating environments that have not yet been migrated.
    /// </summary>
    /// <seealso href="https://api.BillTime.com"/>
    public static Shard NA { get; } = new() { Name = nameof(NA), HostName = "api.BillTime.com" };
}

using System.Diagnostics.CodeAnalysis;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.CosmoLex;

/// <summary>
/// CosmoLex "TimeKeeperRate", which indicates the rate at which a timekeeper bills for customized
/// rate levels.
/// </summary>
public record TimeKeeperRateJson : JsonBase<string>
{
    /// <summary>
    /// Gets or initializes the unique identifying code of the pair'd timekeeper into which the identified rate
    /// applies.
    /// </summary>
	public string TimekeeperId { get; init; } = null!;
    /// <summary>
    /// Gets or initializes the valued rate to use when a rate is not specified for a work record.
    /// </summary>
    public decimal Rate { get; init; }
    /// <summary>
    /// Gets or initializes the [billing] rate level at which to apply the identified rate.
    /// </summary>
    public long RateLevelId { get; init; }
    /// <summary>
    /// Gets or initializes a value indicating whether the identified rate is the default rate for the indicated
    /// rate level.
    /// </summary>
    public bool DefaultRate { get; init; }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Rate);
}

namespace UniversalMigrator.Connectivity.Lawcus;

/// <summary>
/// A TimeActivityJson
/// </summary>
public record TimeActivityJson : ActivityJson
{
    /// <summary>
    /// Gets the value of the <see cref="Description" /> property
    /// </summary>
    public String? Description { get; init; }
    /// <summary>
    /// Gets the value of the <see cref="Timestamp" /> property
    /// </summary>
    public Int64 Timestamp { get; init; }

    /// <summary>
    /// Gets a debugger-friendly display string for the instance
    /// </summary>
    /// <returns>The <see cref="DisplayBuilder" /> representing this instance</returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Description);
}

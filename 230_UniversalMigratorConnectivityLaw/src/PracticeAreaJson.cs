namespace UniversalMigrator.Connectivity.Lawcus;

/// <summary>
/// A PracticeAreaJson
/// </summary>
public record PracticeAreaJson : JsonBase<long>
{
    /// <summary>
    /// Gets the value of the <see cref="Name" /> property
    /// </summary>
    public String Name { get; init; } = null!;
    /// <summary>
    /// Gets the value of the <see cref="Data" /> property
    /// </summary>
    public String Data { get; init; } = null!;

    /// <summary>
    /// Gets a debugger-friendly display string for the instance
    /// </summary>
    /// <returns>The <see cref="DisplayBuilder" /> representing this instance</returns>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

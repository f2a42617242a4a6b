namespace UniversalMigrator.Connectivity.Wix;

/// <summary>
/// One dated activity entry of a typed kind.
/// </summary>
public record ActivityJson : DisplayRecord
{
    /// <summary>
    /// The date of activity.
    /// </summary>
    public DateTimeOffset ActivityDate { get; init; }
    
    /// <summary>
    /// The type of activity.
    /// </summary>
    public string ActivityType { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // Shows the type and date in debugger display.
        return base.GetDebuggerDisplayBuilder(Builder).Type.Add(ActivityType).Data.Add(ActivityDate);
    }
}

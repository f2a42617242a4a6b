/*
 * Describes an activity type keyed by a string id.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw;

public record ActivityTypeJson : JsonBase<string>
{
    public string? Name { get; init; }
    public string? Remarks { get; init; }
    public string? ParentType { get; init; }

    /// <summary>
    /// Appends Name to the data part of the base display.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

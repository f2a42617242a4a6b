/*
 * Describes a client group record read from JSON, showing its group name and notes when debugging.
 */
namespace UniversalMigrator.Connectivity.Obvano;

public record ClientGroupJson : JsonBase<string>
{
    public string? GroupName { get; init; }
    public string? Notes { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
      => base.GetDebuggerDisplayBuilder(Builder)
        .Data.Add(GroupName)
        .Postfix.Add(Notes);
}

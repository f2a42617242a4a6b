/*
 * Campaign name and description attributes; the debugger display appends the name after whatever
 * the base builder added.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record CampaignJsonAttributes : JsonAttributes
{
    public string Name { get; init; }
    public string Description { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
        base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(Name);
}

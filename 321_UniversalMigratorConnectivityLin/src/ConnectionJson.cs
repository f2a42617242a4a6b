/*
 * Holds a connected-member string and appends it to the data part of the debugger display built by
 * the base record.
 */
namespace UniversalMigrator.Connectivity.LinkedIn
{
    public record ConnectionJson : DynamicJson
    {
        public string ConnectedMember { get; init; } = null!;

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(ConnectedMember);
    }
}

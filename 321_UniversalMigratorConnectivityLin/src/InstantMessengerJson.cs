/*
 * Holds a messenger Id and its Provider, both passed to the debugger display's AddNameValue call
 * with Id first and Provider second.
 */
namespace UniversalMigrator.Connectivity.LinkedIn
{
    public record InstantMessengerJson : DynamicJson
    {
        public string Id { get; init; } = null!;

        public string Provider { get; init; } = null!;

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.AddNameValue(Id, Provider);
    }
}

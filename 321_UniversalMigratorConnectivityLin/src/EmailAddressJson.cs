/*
 * Pairs an email address string with a type string; only the address reaches the debugger display,
 * and the type is left out.
 */
namespace UniversalMigrator.Connectivity.LinkedIn
{
    public record EmailAddressJson : DynamicJson
    {
        public string Type { get; init; } = null!;

        public string EmailAddress { get; init; } = null!;

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(EmailAddress);
    }
}

/*
 * Holds a phone number as a plain string and shows that string as the data of its debugger
 * display.
 */
namespace UniversalMigrator.Connectivity.LinkedIn
{
    public record PhoneNumberJson : DynamicJson
    {
        public string Number { get; init; } = null!;

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Number);
    }
}

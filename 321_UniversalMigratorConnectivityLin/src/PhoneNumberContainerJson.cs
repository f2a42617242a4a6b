/*
 * Wraps one PhoneNumberJson, the element type of a contact's PhoneNumbers array. The debugger
 * display adds the wrapped record itself rather than a string, and GetChildren builds its result
 * from that record alone.
 */
namespace UniversalMigrator.Connectivity.LinkedIn
{
    public record PhoneNumberContainerJson : DynamicJson
    {
        public PhoneNumberJson PhoneNumber { get; init; } = null!;

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
            base.GetDebuggerDisplayBuilder(Builder)
                .Add(PhoneNumber);

        public override IEnumerable<DynamicJson> GetChildren() =>
            new List<DynamicJson> { PhoneNumber }
                .WhereIsNotNull();
    }
}

/*
 * Holds a long-keyed jurisdiction whose debugger display adds its description and passes Default
 * to the status section.
 */
namespace CYNOVIA.Clio.Entities.Json
{
    public
    record JurisdictionJson : JsonBase<long, JurisdictionJson>
    {
        public long System_Id { get; init; }
        public string? Description { get; init; }
        public bool Default    { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
            => base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Description)
                .Status.IsDefault(Default);
    }
}

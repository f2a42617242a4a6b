/*
 * Holds one event type as nullable init-only strings, and its debugger display adds the parent
 * type and the name.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record EventTypeJson : JsonBase<string>
    {
        public string? ParentType { get; init; }
        public string? ReferenceCode { get; init; }
        public string? Name { get; init; }
        public string? Remarks { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // The ! only silences nullable warnings, so a null value is still passed to Add.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Type.Add(ParentType!)
                .Data.Add(Name!);
        }
    }
}

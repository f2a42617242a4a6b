/*
 * Holds one matter's code, name, service type, status and description as nullable init-only
 * strings, and shows only the name in the debugger.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record MatterJson : JsonBase<string>
    {
        public string? MatterCode { get; init; }
        public string? MatterName { get; init; }
        public string? ServiceType { get; init; }
        public string? MatterStatus { get; init; }
        public string? Description { get; init; }


        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // The base entries come first, and MatterName is then appended to Data even when it is
            // null.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(MatterName!);
        }
    }
}

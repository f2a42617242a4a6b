/*
 * Holds one practice area entry with its code, type and remarks, and the debugger display adds
 * PracticeType after the base entries.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record PracticeArea1Json : JsonBase<string>
    {
        public string? PracticeCode { get; init; }
        public string? PracticeType { get; init; }
        public string? Remarks { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(PracticeType!);
        }
    }
}

/*
 * Holds a sub-practice code and name together with its PracticeType, LookType and remarks, and the
 * debugger display adds SubPracticeName.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record PracticeArea2Json : JsonBase<string>
    {
        public string? LookType { get; init; }
        public string? PracticeType { get; init; }
        public string? Remarks { get; init; }
        public string? SubPracticeCode { get; init; }
        public string? SubPracticeName { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            // SubPracticeName is passed even when null, since the ! changes no value.
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(SubPracticeName!);
        }
    }
}

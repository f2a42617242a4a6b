/*
 * Links a member to a matter by their string ids, with a role and remarks, and the debugger
 * display appends the role.
 */
namespace UniversalMigrator.Connectivity.SimpleLaw
{
    public record MatterParticipantJson : JsonBase<string>
    {
        public string? MatterId { get; init; }
        public string? MemberId { get; init; }
        public string? Remarks { get; init; }
        public string? Role { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                .Data.Add(Role!);
        }
    }
}

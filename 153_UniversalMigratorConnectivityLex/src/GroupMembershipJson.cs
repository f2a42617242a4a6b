namespace UniversalMigrator.Connectivity.LexWorkplace;

/// <summary>
/// Links one group (by id) to one user (by sign-in subject).
/// </summary>
public record GroupMembershipJson : JsonRecord
{
    public long? GroupId { get; init; }

    public string? UserSub { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.AddNameValue($"{GroupId}", UserSub);
}

namespace UniversalMigrator.Connectivity.LexWorkplace;

/// <summary>
/// A user of the group container; memberships name the user by <see cref="Sub"/>.
/// </summary>
public record GroupUserJson : JsonRecord<long>
{
    public string? Name { get; init; }

    /// <summary>
    /// The user's sign-in subject, the key that <see cref="GroupMembershipJson.UserSub"/> refers to.
    /// </summary>
    public string? Sub { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

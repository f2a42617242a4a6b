namespace UniversalMigrator.Connectivity.HelloSign;

/// <summary>
/// A team together with its current and pending members. It has no identifier, so it does not
/// implement IHasId.
/// </summary>
public record TeamJson
	: JsonRecord
{
	/// <summary>
	/// The name of the team.
	/// </summary>
	/// <example>New Team</example>
	public string? Name { get; init; }

	/// <summary>
	/// The users belonging to the team.
	/// </summary>
	public ImmutableArray<UserJson>? Accounts { get; init; }

	/// <summary>
	/// The users invited to the team.
	/// </summary>
	public ImmutableArray<UserJson>? Invited_Accounts { get; init; }

	/// <summary>
	/// The invitations that have been sent to non-HelloSign members.
	/// </summary>
	public ImmutableArray<string>? Invited_Emails { get; init; }

    /// <summary>
    /// Only the name is shown, because the member lists can be long or null.
    /// </summary>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name);
}

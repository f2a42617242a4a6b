namespace UniversalMigrator.Connectivity.CloudLex;

/// <summary>
/// The signed-in user and the firm it works for; Is_Admin is 1 for an administrator.
/// </summary>
public record UserJson : UserRefJson
{
	public string? User_Email { get; init; }
	public string? Firm_Name { get; init; }
	public long? Is_Admin { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(User_Email);
}

/*
 * One team member read from JSON, carrying account id, email and role, with the account id serving
 * as its identity.
 */
namespace UniversalMigrator.Connectivity.HelloSign;

public record TeamMemberJson : JsonRecord, IHasId<string>
{
	/// <summary>
	/// Account id.
	/// </summary>
	/// <example>a57ff8d85084e75db319bcefc8c0dc11529b1fae</example>
	public string? Account_Id { get; init; }

	/// <summary>
	/// The account's primary email address.
	/// </summary>
	public string? Email_Address { get; init; }

	public string? Role { get; init; }

	/// <summary>
	/// Explicit implementation, so Id is reachable only through an IHasId&lt;string&gt; reference.
	/// </summary>
	string? IHasId<string>.Id => Account_Id;

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(Account_Id)
			.Data.Add(Email_Address)
			.Postfix.Add(Role);
}

using System.Text;

namespace UniversalMigrator.Connectivity.CosmoLex;
/// <summary>
/// Represents a user from CosmoLex
/// </summary>
public record UserJson : JsonBase<long>
{
	/// <summary>
	/// Records compare by EqualityContract, so a UserJson never equals an instance of another
	/// record type even when every shared member matches.
	/// </summary>
	protected override Type EqualityContract => typeof(UserJson);

	/// <summary>
	/// Account username
	/// </summary>
	public string UserName { get; init; }

	/// <summary>
	/// User&apos;s first name. May be empty.
	/// </summary>
	public string FirstName { get; init; }

	/// <summary>
	/// User&apos;s last name
	/// </summary>
	public string LastName { get; init; }

	/// <summary>User&apos;s time zone</summary>
	public string TimeZoneId { get; init; }

	/// <summary>User&apos;s full name</summary>
	public string FullName { get; init; }

	/// <summary>Email address</summary>
	public string EmailAddress { get; init; }

	/// <summary>Whether the user is allowed to log in or not</summary>
	public bool Active { get; init; }

	/// <summary>Numeric id of the user&apos;s role</summary>
	public long RoleId { get; init; }

	/// <summary>Unique identifier of user&apos;s role</summary>
	public string RoleKey { get; init; }

	/// <summary>User&apos;s role</summary>
	public string RoleName { get; init; }

	/// <summary>User&apos;s cell number</summary>
	public string CellNumber { get; init; }

	/// <summary>Unique user id</summary>
	public string UserGlobalId { get; init; }

	/// <summary>
	/// The debugger display shows the base record's parts first, then the user name as its data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
	{
		return base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(UserName);
	}

	public override string ToString()
	{
		var i = new StringBuilder();
		i.Append($"{nameof(UserJson)}");
		i.Append(" { ");
		// PrintMembers returns true here, so the closing brace is always preceded by a space, as
		// in "UserJson { UserName = x, ... }".
		if( PrintMembers(i) ) i.Append(' ');
		i.Append('}');
		return i.ToString();
	}

	protected override bool PrintMembers( StringBuilder builder )
	{
		// The separator is added only when the base printed members, so output never starts with a
		// stray comma.
		if( base.PrintMembers(builder) ) builder.Append(", ");
		builder.Append("UserName = ");
		builder.Append(UserName);
		builder.Append(", FirstName = ");
		builder.Append(FirstName);
		builder.Append(", LastName = ");
		builder.Append(LastName);
		builder.Append(", TimeZoneId = ");
		builder.Append(TimeZoneId);
		builder.Append(", FullName = ");
		builder.Append(FullName);
		builder.Append(", EmailAddress = ");
		builder.Append(EmailAddress);
		builder.Append(", Active = ");
		// Booleans print as "True" or "False", and null strings append nothing, leaving just
		// "FirstName = ".
		builder.Append(Active.ToString());
		builder.Append(", RoleId = ");
		builder.Append(RoleId.ToString());
		builder.Append(", RoleKey = ");
		builder.Append(RoleKey);
		builder.Append(", RoleName = ");
		builder.Append(RoleName);
		builder.Append(", CellNumber = ");
		builder.Append(CellNumber);
		builder.Append(", UserGlobalId = ");
		builder.Append(UserGlobalId);
		return true;
	}
}

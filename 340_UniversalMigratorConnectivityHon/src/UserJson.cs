/*
 * Holds one deserialized user record: optional profile fields, a nullable list of company entries
 * and a creation time. The debugger display shows the email first and the full name after it.
 */
using System.Collections.Immutable;
using System.ComponentModel.DataAnnotations.Schema;

namespace UniversalMigrator.Connectivity.Honeybook;

public record UserJson : JsonBase
{
	protected override Type EqualityContract => typeof ( UserJson );

	public long ApiVersion { get; init; }
	public string? Account_Id { get; init; }
	public string? Default_Company_Id { get; init; }
	/// <summary>
	/// Because the array is nullable, an absent list (null) stays distinct from an empty one.
	/// </summary>
	public ImmutableArray<UserJsonCompanies>? Companies { get; init; }
	public string? Email { get; init; }
	public string? First_Name { get; init; }
	public string? Last_Name { get; init; }
	public string? Full_Name { get; init; }
	/// <summary>
	/// A non-nullable bool, so it reads false when the value is absent.
	/// </summary>
	public bool Is_Disabled { get; init; }
	public string? Job_Title { get; init; }
	public string? Phone_Number { get; init; }
	public string? User_Type { get; init; }
	public DateTimeOffset? Created_At { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(
		DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Email)
			.Postfix.Add(Full_Name);
}

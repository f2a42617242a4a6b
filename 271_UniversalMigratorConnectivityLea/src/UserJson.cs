using System;
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LeadDocket;

/// <summary>
/// User record. Permissions and Roles stay null when absent, which is not the same as an empty
/// array.
/// </summary>
public record UserJson
	: JsonRecord<long>
{
	[JsonPropertyName("code")]
	public String? Code { get; init; } = null;
		
	[JsonPropertyName("email")]
	public String? Email { get; init; } = null;
		
	[JsonPropertyName("firstname")]
	public String? FirstName { get; init; } = null;
		
	[JsonPropertyName("lastname")]
	public String? LastName { get; init; } = null;

	/// <summary>
	/// The user's full name: first and last name joined by a space (the key that the lookups by full
	/// name use); not a field of the service.
	/// </summary>
	[JsonIgnore]
	public String Name => new[] { FirstName, LastName }.WhereIsNotBlank().JoinSpace(1);
		
	/// <summary>
	/// Permission ids here are what GetCurrentUserAsync ranks users by.
	/// </summary>
	[JsonPropertyName("permissions")]
	public ImmutableArray<UserPermissionJson>? Permissions { get; init; } = null;

	[JsonPropertyName("roles")]
	public ImmutableArray<UserRoleJson>? Roles { get; init; } = null;
		
	/// <summary>
	/// The debugger shows the email, then the first and last names.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Email)
			.Postfix.Add(this.FirstName, this.LastName);
}

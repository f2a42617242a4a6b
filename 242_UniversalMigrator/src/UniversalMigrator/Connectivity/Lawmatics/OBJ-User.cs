/*
 * Defines the user request and response shapes. UserCommand turns its set fields into request
 * content, and UserJson pairs user attributes with links to firms, the current firm and the
 * inviting user. Every command field is an Optional, so a field left unset is left out of the
 * content.
 */
using System.Text.Json;
using UniversalMigrator.Tasks;
using System.Dynamic;
using Nito.AsyncEx.Tasks;
using System.Text.Json.Serialization;
using System.CodeDom.Compiler;
using System.Runtime.CompilerServices;
using System.Collections.Immutable;


namespace UniversalMigrator.Connectivity.Lawmatics;


public record UserCommand : Command
{
	public Optional<string> Email { get; init; }
	public Optional<string> Role { get; init; }
	public Optional<string> Password { get; init; }
	public Optional<string> First_Name { get; init; }
	public Optional<string> Last_Name{ get; init; }

	/// <summary>
	/// Each AddCustom call takes its key from the argument text in lower case, so the keys are
	/// email, role, password, first_name and last_name.
	/// </summary>
	protected override System.Dynamic.ExpandoObject GetNextContent()
		=> base.GetNextContent()
			.AddCustom(Email)
			.AddCustom(Role)
			.AddCustom(Password)
			.AddCustom(First_Name)
			.AddCustom(Last_Name)
			;
}

public record UserJson : JsonBase<UserJsonAttributes, UserJsonLinks>
{
}

public record UserJsonLinks : JsonLinks
{
	public DataJsonList<IdReferenceJson>? Firms { get; init; }
	public DataJson<IdReferenceJson>? Current_Firm { get; init; }
	public DataJson<IdReferenceJson>? Invited_By { get; init; }
}

public record UserJsonAttributes : JsonAttributes
{
	public required string Name { get; init; }
	public required string Email { get; init; }
	public required string? Role { get; init; }
	
	public required long Sign_In_Count { get; init; }
	public required string? Profile_Pic_Url { get; init; }

	/// <summary>
	/// Name goes into the data part, Email is appended after it and Role is placed before it.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Name)
			.Postfix.Add(Email)
			.Prefix.Add(Role)
			;
}

/*
 * Reads a user profile whose snake_case keys follow OpenID Connect standard claims, such as sub
 * and email_verified, and shows it in the debugger by email and name.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Google;

public record MeJson : JsonRecord
{
	[JsonPropertyName("email")]
	public string Email { get; init; }

	[JsonPropertyName("email_verified")]
	public bool Email_Verified { get; init; }

	[JsonPropertyName("family_name")]
	public string Family_Name { get; init; }

	[JsonPropertyName("given_name")]
	public string Given_Name { get; init; }

	[JsonPropertyName("name")]
	public string Name { get; init; }

	[JsonPropertyName("picture")]
	public string Picture { get; init; }

	[JsonPropertyName("sub")]
	public string Sub { get; init; }

	/// <summary>
	/// Extends the base display by adding Email to the Data section and Name to the Postfix, after
	/// whatever the base builder adds.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>
		base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Email)
		.Postfix.Add(Name);
}

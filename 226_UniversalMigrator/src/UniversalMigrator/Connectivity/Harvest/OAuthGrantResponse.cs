/*
 * Holds the token grant returned by the OAuth exchange; its fields bind from snake_case JSON
 * through case-insensitive matching.
 */
namespace UniversalMigrator.Connectivity.Harvest;

public record OAuthGrantResponse : DisplayRecord {
	public string Scope { get; init; } = "";
	public long Expires_In { get; init; }
	public string Token_Type { get; init; } = "";
	public string Access_Token { get; init; } = "";
	public string Refresh_Token { get; init; } = "";

	/// <summary>
	/// Only Scope appears in the debugger display.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(Scope);
}

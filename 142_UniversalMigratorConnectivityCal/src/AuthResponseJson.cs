/*
 * Token reply read from the authorization endpoint, with every field nullable; AuthorizeAsync sets
 * Expires_At from Expires_In when that is present.
 */
namespace UniversalMigrator.Connectivity.Cal;

public record AuthResponseJson : DisplayRecord
{
	public string? Access_Token { get; init; }
	public string? Token_Type { get; init; }
	public string? Refresh_Token { get; init; }
	public string? Scope { get; init; }
	public long? Expires_In { get; init; }
	public DateTimeOffset? Expires_At { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Type.Add(Token_Type).Data.Add(Access_Token);
}

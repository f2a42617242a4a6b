/*
 * Holds the token reply parsed by AuthorizationEndpoint. Only Access_Token is read there, and it
 * is the one field the debugger view shows.
 */
#nullable enable
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.HelloSign;

#nullable disable

public record AuthorizationResponseJson : JsonRecord
{
    public string Access_Token { get; init; }
    public string Token_Type { get; init; }
    public string Refresh_Token { get; init; }
    public long? Expires_In { get; init; }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Access_Token);
}
#nullable enable

/*
 * The OAuth state that makes the round trip as JSON, written and read by the helpers below with
 * the named-enum serializer settings.
 */
namespace UniversalMigrator.Common.Zoho;

public record AuthenticationQueueState : DisplayRecord
{
	public string? Redirect_To { get; init; }

	public string? Key { get; init; }

	public string? Request { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// Request is left out of the debugger display.
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Redirect_To).Data.Add(Key);
	}
}

public static class AuthenticationQueueStateHelpers
{
	public static string ConvertToString(AuthenticationQueueState State)
	{
		return System.Text.Json.ConfiguredJsonSerializers.NamedEnums.Serialize(State);
	}

	public static AuthenticationQueueState? ConvertFromString(string State)
	{
		return System.Text.Json.ConfiguredJsonSerializers.NamedEnums.Deserialize<AuthenticationQueueState>(State);
	}
}

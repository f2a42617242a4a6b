/*
 * Converts the sign-in state to and from a JSON string through one shared serializer setup, so
 * both ends of the round trip use the same settings.
 */
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Common.DocuWare;

public static class AuthenticationQueueStateHelpers
{
	public static string ConvertToString(AuthenticationQueueState State)
		=> ConfiguredJsonSerializers.NamedEnums.Serialize(State);

	public static AuthenticationQueueState? ConvertFromString(string State)
		=> ConfiguredJsonSerializers.NamedEnums.Deserialize<AuthenticationQueueState>(State);
}

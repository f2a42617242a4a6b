/*
 * Turns the OAuth state payload to and from JSON with the serializer that writes enums by name.
 * Both directions must use the same serializer for the key and request id to survive the round
 * trip.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using UniversalMigrator.Connectivity.Lawmatics;
using OAuthProxy;

namespace UniversalMigrator.Common.Lawmatics;

public static class AuthenticationQueueStateHelpers
{
	public static string ConvertToString(AuthenticationQueueState State) => ConfiguredJsonSerializers.NamedEnums.Serialize(State);
	public static AuthenticationQueueState? ConvertFromString(string State) => ConfiguredJsonSerializers.NamedEnums.Deserialize<AuthenticationQueueState>(State)!;
}

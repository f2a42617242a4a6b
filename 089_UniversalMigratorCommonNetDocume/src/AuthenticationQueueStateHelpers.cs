/*
 * Turns an AuthenticationQueueState into JSON text and back with the NamedEnums serializer
 * settings, so the state put into a sign-in link can be read back when its callback arrives.
 */
using System.Text.Json;
using ConfiguredJsonSerializers = System.Text.Json.ConfiguredJsonSerializers;

namespace UniversalMigrator.Common.NetDocuments;

public static class AuthenticationQueueStateHelpers
{
        public static string ConvertToString(AuthenticationQueueState State)
        {
                return ConfiguredJsonSerializers.NamedEnums.Serialize<AuthenticationQueueState>(State);
        }
        public static AuthenticationQueueState ConvertFromString(string State)
        {
                return ConfiguredJsonSerializers.NamedEnums.Deserialize<AuthenticationQueueState>(State);
        }
}

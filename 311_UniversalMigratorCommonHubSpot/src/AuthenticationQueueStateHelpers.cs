/*
 * Converts an AuthenticationQueueState to the text that travels as OAuth state, and converts that
 * text back. Both directions use the same configured serializer, so the key and request id written
 * here can be read back on return.
 */
namespace UniversalMigrator.Common.HubSpot {
    public static class AuthenticationQueueStateHelpers {
        public static string ConvertToString(global::UniversalMigrator.Common.HubSpot.AuthenticationQueueState State) => global::UniversalMigrator.Connectivity.HubSpot.ConfiguredJsonSerializers.AuthorizationState.Serialize<global::UniversalMigrator.Common.HubSpot.AuthenticationQueueState>(State);
        public static global::UniversalMigrator.Common.HubSpot.AuthenticationQueueState? ConvertFromString(string State) => global::UniversalMigrator.Connectivity.HubSpot.ConfiguredJsonSerializers.AuthorizationState.Deserialize<global::UniversalMigrator.Common.HubSpot.AuthenticationQueueState>(State);
    }
}

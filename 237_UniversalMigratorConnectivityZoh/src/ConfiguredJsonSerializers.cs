/*
 * Exposes the two shared serializers: Default, used for token replies, and AuthorizationState,
 * used for the state value in authorization links.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Zoho;

public static class ConfiguredJsonSerializers
{
    public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;

    public static ConfiguredJsonSerializer AuthorizationState { get; } = AuthorizationJsonSerializer.Instance;
}

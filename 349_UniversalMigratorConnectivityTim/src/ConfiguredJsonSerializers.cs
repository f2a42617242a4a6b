/*
 * Exposes two shared serializer instances: the lenient, indented default and the compact one for
 * authorization state.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.TimeSolv;

public static class ConfiguredJsonSerializers
{
    public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;

    public static ConfiguredJsonSerializer AuthorizationState { get; } = AuthorizationJsonSerializer.Instance;
}

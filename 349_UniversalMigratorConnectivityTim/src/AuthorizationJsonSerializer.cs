/*
 * Supplies compact JSON options with no indentation for the serializer that
 * ConfiguredJsonSerializers exposes as AuthorizationState.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.TimeSolv;

internal class AuthorizationJsonSerializer : StaticJsonSerializer<AuthorizationJsonSerializer>
{
    protected override JsonSerializerOptions GetOptions() => 
        new() {
            WriteIndented = false};
}

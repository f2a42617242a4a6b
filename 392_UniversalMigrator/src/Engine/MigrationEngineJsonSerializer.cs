/*
 * Builds the JSON options for migration engine types: case-insensitive reading, indented output,
 * cycles dropped, default values skipped, enums as strings, and a resolver modifier that stops the
 * Value property of Authorization_ApiClients<> subclasses from being written.
 */
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;
using static System.Text.Json.Converters;

namespace UniversalMigrator.Engine;

internal class MigrationEngineJsonSerializer : StaticJsonSerializer<MigrationEngineJsonSerializer>
{
    protected override JsonSerializerOptions GetOptions()
    {
        var Options = new JsonSerializerOptions
        {
            PropertyNameCaseInsensitive = true,
            WriteIndented = true,
            ReferenceHandler = ReferenceHandler.IgnoreCycles,
            DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault
        };
        Options.Converters.Add(StringEnumConverter());
        Options.TypeInfoResolver = new DefaultJsonTypeInfoResolver
        {
            Modifiers =
            {
                IgnoreApiClients
            }
        };
        return Options;
    }

    private static void IgnoreApiClients(JsonTypeInfo Info)
    {
        var Types = Info.Type.AllBaseTypes();
        var Type = typeof(Agents.Authorization_ApiClients<>);
        // Comparing generic type definitions makes every closed Authorization_ApiClients<T> in the
        // returned base types count as a match.
        if (Types.Where(x => x.IsGenericType && x.GetGenericTypeDefinition() == Type).Any())
        {
            // Setting ShouldSerialize only affects writing, so Value is still read back when
            // deserializing.
            foreach (var Item in Info.Properties.Where(x => x.Name == nameof(Agents.Authorization_ApiClients<>.Value)).ToList())
                Item.ShouldSerialize = DoNotSerialize;
        }
    }

    private static bool DoNotSerialize(object arg1, object arg2) => false;
}

/*
 * Supplies the connector's default JSON serializer. CustomJsonSerializer builds options that
 * accept trailing commas, match property names regardless of case and add a string enum converter.
 * ConfiguredJsonSerializers.Default exposes CustomJsonSerializer.Instance.
 */
using System.Text.Json;
using static System.Text.Json.Converters;

namespace UniversalMigrator.Connectivity.NetDocuments
{
    /// <summary>
    /// GetOptions is the only override, so changes to parsing rules go in its initializer.
    /// </summary>
    internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
    {
        /// <inheritdoc />
        protected override JsonSerializerOptions GetOptions() =>
	        new JsonSerializerOptions
	        {
		        AllowTrailingCommas        = true,
		        PropertyNameCaseInsensitive = true,
		        Converters                 = { StringEnumConverter() }
            };
    }

    /// <summary>
    /// Additional configuration of JSON serializers.
    /// </summary>
    public static class ConfiguredJsonSerializers
    {
	    /// <summary>
	    /// Application's default JSON serializer.
	    /// </summary>
	    public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
    }
}

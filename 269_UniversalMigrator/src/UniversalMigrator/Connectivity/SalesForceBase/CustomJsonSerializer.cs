using System.Text.Json;
using static System.Text.Json.Converters;

namespace UniversalMigrator.Connectivity.SalesForceBase
{
    /// <summary>
    /// The default JSON serializer options
    /// </summary>
    internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
    {
        /// <summary>
        /// Gets the options that will
        /// </summary>
        /// <returns>Returns the options that will be used</returns>
        protected override JsonSerializerOptions GetOptions()
        {
            // A new options instance is built on each call. Case-insensitive names and trailing
            // commas make reading tolerant of loosely formed payloads, while indented output
            // exists only for log readability and makes every serialized body larger.
            var result = new JsonSerializerOptions
            {
                // Accept trailing commas
                AllowTrailingCommas = true,

                // Property names matching does not require exact case
                PropertyNameCaseInsensitive = true,

                // Write indented for more readable logging
                WriteIndented = true,

                // Add converters
                Converters =
                {
                    StringEnumConverter(),
                    DateTimeOffsetParseJsonConverter.Instance
                }
            };
            return result;
        }
    }

    /// <summary>
    /// Extensions to make working for the best.
    /// </summary>
    public static class ApiClientBaseSerializers
    {
        /// <summary>
        /// Gets the default serializer
        /// </summary>
        public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;
    }
}

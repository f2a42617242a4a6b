/*
 * Holds shared JSON settings that allow trailing commas, match property names case-insensitively,
 * indent output and add a StringEnumConverter. They are exposed through
 * ConfiguredJsonSerializers.Default.
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.CenterBase
{
	internal class CustomJsonSerializer : StaticJsonSerializer<CustomJsonSerializer>
	{
        /// <summary>
        /// Each call builds a new options object.
        /// </summary>
        protected override JsonSerializerOptions GetOptions()
        {
            return new JsonSerializerOptions
            {
				AllowTrailingCommas = true,
				PropertyNameCaseInsensitive = true,
				WriteIndented = true,
				Converters = { System.Text.Json.Converters.StringEnumConverter() }
			};
        }
	}

	public static class ConfiguredJsonSerializers
	{
		/// <summary>
		/// Reads CustomJsonSerializer.Instance once, when this class is first initialized.
		/// </summary>
		public static ConfiguredJsonSerializer Default { get; } = CustomJsonSerializer.Instance;

		/// <summary>
		/// The names the service's JSON uses, e.g. snake_case ids.
		/// </summary>
		public static class Naming
		{
			/// <summary>
			/// "ContactCategory_Contact" gives "contact_category_contact".
			/// </summary>
			public static string ToSnakeCase(string Name) => JsonNamingPolicy.SnakeCaseLower.ConvertName(Name);
		}
	}
}

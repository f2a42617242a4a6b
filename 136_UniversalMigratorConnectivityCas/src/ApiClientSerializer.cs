using System.Text.Json;

namespace UniversalMigrator.Connectivity.CasePeer;

public class ApiClientSerializer : StaticJsonSerializer<ApiClientSerializer>
{
	/// <summary>
	/// Names match in any case, so snake_case fields bind to the underscored properties; enums are
	/// read and written as their names, and dates are read from any text DateTimeOffset parses.
	/// </summary>
	protected override JsonSerializerOptions GetOptions() =>
		new JsonSerializerOptions()
		{
			AllowTrailingCommas = true,
			PropertyNameCaseInsensitive = true,
			WriteIndented = false,
			Converters =
			{
				System.Text.Json.Converters.StringEnumConverter(),
				DateTimeOffsetParseJsonConverter.Instance,
			}
		};
}

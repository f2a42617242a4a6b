using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel;

/// <inheritdoc/>
public class ApiClientSerializer : StaticJsonSerializer<ApiClientSerializer>
{
	/// <inheritdoc/>
	protected override JsonSerializerOptions GetOptions() => new()
	{
		AllowTrailingCommas = true,
		PropertyNameCaseInsensitive = true,

		DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingNull,
	};
}

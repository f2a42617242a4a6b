/*
 * Reads a JSON array of DynamicJson objects into a dictionary keyed by each object's
 * DynamicJsonId, and writes the values back out as an array.
 */
using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LinkedIn
{
	public class DynamicJsonDictionaryConverter
		: JsonConverter<ImmutableDictionary<string, DynamicJson>>
	{
		public override ImmutableDictionary<string, DynamicJson>? Read(
			ref Utf8JsonReader reader,
			System.Type typeToConvert,
			JsonSerializerOptions options
			)
		{
			ImmutableDictionary<string, DynamicJson>? Results = null;

			var Items = JsonSerializer.Deserialize<ImmutableList<DynamicJson>>(
				ref reader,
				options
				);

			if(Items is not null)
			{
				// Duplicate or null ids make ToImmutableDictionary throw.
				Results = Items.ToImmutableDictionary(x => x.DynamicJsonId);
			}

			return Results;
		}

		public override void Write(
			Utf8JsonWriter writer,
			ImmutableDictionary<string, DynamicJson> value,
			JsonSerializerOptions options
			)
		{
			// Keys are not written; reading rebuilds them from each item's id.
			JsonSerializer.Serialize(writer, value.Values, options);
		}
	}
}

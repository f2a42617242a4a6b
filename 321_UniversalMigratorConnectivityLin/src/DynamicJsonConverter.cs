using System;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LinkedIn
{
	public class DynamicJsonConverter
		: JsonConverter<DynamicJson>
	{
		public override DynamicJson? Read(
			ref Utf8JsonReader reader,
			Type typeToConvert,
			JsonSerializerOptions options
			)
		{
			DynamicJson? Results = null;

			// The raw document is kept so it can be read twice, first generically and then as the
			// specific type. The generic read goes without this converter, which would call itself.
			JsonDocument? Document
				= JsonSerializer.Deserialize<JsonDocument>(ref reader);

			Results = ConfiguredJsonSerializers.AuthorizationState
				.Deserialize<DynamicJson>(Document);

			// Unknown or missing type names fall back to the generic result instead of failing.
			if (Results?.DynamicJsonType is string Type
				&& DynamicJsonTypeMap.NameToType.TryGetValue(Type, out var NewType)
				&& ConfiguredJsonSerializers.Default
				.Deserialize(Document, NewType) is DynamicJson TypedResults)
			{
				Results = TypedResults;
			}

			return Results;
		}

		public override void Write(
			Utf8JsonWriter writer,
			DynamicJson value,
			JsonSerializerOptions options
			)
		{
			// This converter would pick itself again: the value is written as its own type without it.
			var InnerOptions = new JsonSerializerOptions(options);
			InnerOptions.Converters.Remove(this);
			JsonSerializer.Serialize(writer, value, value.GetType(), InnerOptions);
		}
	}
}

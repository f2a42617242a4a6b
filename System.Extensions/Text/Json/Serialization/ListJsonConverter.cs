using System.Collections.Immutable;

namespace System.Text.Json.Serialization;

/// <summary>
/// Base of the converters for a collection that travels in JSON as a list: reads the list and
/// builds the collection from it, writes the collection's items as a list.
/// </summary>
public abstract class ListJsonConverter<TValue, TCollection> : JsonConverter<TCollection>
{
	protected abstract TCollection FromList(ImmutableList<TValue> This);

	protected abstract LinkedList<TValue> ToList(TCollection This);

	public override TCollection? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options) =>
		FromList(JsonSerializer.Deserialize<ImmutableList<TValue>>(ref reader, options)!);

	public override void Write(Utf8JsonWriter writer, TCollection value, JsonSerializerOptions options) =>
		JsonSerializer.Serialize(writer, ToList(value), options);
}

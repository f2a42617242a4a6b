using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Tallerel.Json.Converters;

/// <summary>
/// Reads a JSON list into an <see cref="ImmutableArray{T}"/>; a null stays a default (missing) array,
/// and a value that is not a list is skipped and read as an empty array.
/// </summary>
public class ImmutableArrayConverter<T> : JsonConverter<ImmutableArray<T>>
{
	public override ImmutableArray<T> Read(ref Utf8JsonReader Reader, Type TypeToConvert, JsonSerializerOptions Options)
	{
		ImmutableArray<T> Ret;
		if(Reader.TokenType == JsonTokenType.Null)
		{
			Ret = default;
		}
		else if(Reader.TokenType == JsonTokenType.StartArray)
		{
			Ret = (JsonSerializer.Deserialize<List<T>>(ref Reader, Options) ?? []).ToImmutableArray();
		}
		else
		{
			Reader.Skip();
			Ret = ImmutableArray<T>.Empty;
		}
		return Ret;
	}

	public override void Write(Utf8JsonWriter Writer, ImmutableArray<T> Value, JsonSerializerOptions Options)
	{
		if(Value.IsDefault)
		{
			Writer.WriteNullValue();
		}
		else
		{
			JsonSerializer.Serialize(Writer, Value.AsEnumerable(), Options);
		}
	}
}

// Stands in for Box.Sdk.Gen's StringEnum<T> (Box.Sdk.Gen, not served): an enum field of a Box JSON
// object, kept with its text so an unknown value survives a read and write.
using System.Reflection;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Box.Sdk.Gen;

/// <summary>
/// An enum value as Box writes it: the member's snake_case name, or the name its
/// <see cref="JsonStringEnumMemberNameAttribute"/> gives.
/// </summary>
[JsonConverter(typeof(StringEnumJsonConverterFactory))]
public class StringEnum<T> where T : struct, Enum
{
	/// <summary>
	/// The member the text names (ignoring case), or null for a text no member has.
	/// </summary>
	public T? Value { get; }

	public string StringValue { get; }

	public StringEnum(T Value)
	{
		this.Value = Value;
		StringValue = TextOf(Value);
	}

	public StringEnum(string Text)
	{
		StringValue = Text;
		Value = Enum.GetValues<T>().Cast<T?>().FirstOrDefault(x => string.Equals(TextOf(x!.Value), Text, StringComparison.OrdinalIgnoreCase));
	}

	public static implicit operator StringEnum<T>(T Value) => new(Value);

	public override string ToString() => StringValue;

	private static string TextOf(T Value)
	{
		var Name = Value.ToString();
		return typeof(T).GetField(Name)?.GetCustomAttribute<JsonStringEnumMemberNameAttribute>()?.Name
			?? JsonNamingPolicy.SnakeCaseLower.ConvertName(Name);
	}
}

internal sealed class StringEnumJsonConverterFactory : JsonConverterFactory
{
	public override bool CanConvert(Type typeToConvert) => typeToConvert.IsGenericType && typeToConvert.GetGenericTypeDefinition() == typeof(StringEnum<>);

	public override JsonConverter CreateConverter(Type typeToConvert, JsonSerializerOptions options)
		=> (JsonConverter)Activator.CreateInstance(typeof(StringEnumJsonConverter<>).MakeGenericType(typeToConvert.GetGenericArguments()))!;
}

internal sealed class StringEnumJsonConverter<T> : JsonConverter<StringEnum<T>> where T : struct, Enum
{
	public override StringEnum<T>? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
		=> reader.TokenType == JsonTokenType.Null ? null : new StringEnum<T>(reader.GetString() ?? string.Empty);

	public override void Write(Utf8JsonWriter writer, StringEnum<T> value, JsonSerializerOptions options)
		=> writer.WriteStringValue(value.StringValue);
}

using System.Collections.Immutable;
using System.Globalization;
using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.SalesForceBase;

// The converters and markers that the describe shapes (FieldJson, TableJson, FilteredLookupInfo)
// name; no other part uses them. The describe answer gives some numbers and flags as strings, and
// some lists and objects as empty strings.

/// <summary>
/// Marks a member whose JSON value may be null; System.Text.Json already lets a nullable member
/// take null, so this only documents the wire shape.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field)]
internal sealed class JsonAllowNullAttribute : Attribute
{
}

/// <summary>
/// Marks a type whose constructor a generator would write; nothing is generated here: the records
/// are built by the serializer through their init properties, and a class that needs a
/// constructor (TableEndpoint) has it written out.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
internal sealed class AutoConstructorAttribute : Attribute
{
}

/// <summary>
/// Names a member that is handed on as one parameter object; a marker only.
/// </summary>
[AttributeUsage(AttributeTargets.Class, AllowMultiple = true)]
internal sealed class IsParameterObjectAttribute : Attribute
{
	public IsParameterObjectAttribute(string MemberName)
	{
		this.MemberName = MemberName;
	}

	public string MemberName { get; }
}

/// <summary>
/// Reads true/false given as a JSON boolean or as the strings "true"/"false" (any case); an empty
/// string or null reads as false. Writes a JSON boolean.
/// </summary>
internal sealed class JsonStringBooleanConverter : JsonConverter<bool>
{
	public override bool HandleNull => true;

	public override bool Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		return reader.TokenType switch
		{
			JsonTokenType.True => true,
			JsonTokenType.False => false,
			JsonTokenType.Null => false,
			JsonTokenType.String when reader.GetString() is { } Text && Text.IsNotBlank() => bool.Parse(Text.Trim()),
			JsonTokenType.String => false,
			_ => throw new JsonException($"Expected a boolean, got {reader.TokenType}."),
		};
	}

	public override void Write(Utf8JsonWriter writer, bool value, JsonSerializerOptions options)
		=> writer.WriteBooleanValue(value);
}

/// <summary>
/// Reads a whole number given as a JSON number or as a numeric string; an empty string or null
/// reads as zero. Writes a JSON number.
/// </summary>
internal sealed class JsonStringValueConverter : JsonConverter<int>
{
	public override bool HandleNull => true;

	public override int Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		return reader.TokenType switch
		{
			JsonTokenType.Number => reader.GetInt32(),
			JsonTokenType.Null => 0,
			JsonTokenType.String when reader.GetString() is { } Text && Text.IsNotBlank() => int.Parse(Text.Trim(), NumberStyles.Integer, CultureInfo.InvariantCulture),
			JsonTokenType.String => 0,
			_ => throw new JsonException($"Expected a number, got {reader.TokenType}."),
		};
	}

	public override void Write(Utf8JsonWriter writer, int value, JsonSerializerOptions options)
		=> writer.WriteNumberValue(value);
}

/// <summary>
/// Reads a value given as a JSON number or as a string; null or an empty string reads as null.
/// Writes the value as a string, or null.
/// </summary>
internal sealed class JsonStringToNullableValueConverter<T> : JsonConverter<T?>
	where T : struct, IParsable<T>
{
	public override bool HandleNull => true;

	public override T? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		string? Text = reader.TokenType switch
		{
			JsonTokenType.Null => null,
			JsonTokenType.String => reader.GetString(),
			JsonTokenType.Number => JsonElement.ParseValue(ref reader).GetRawText(),
			_ => throw new JsonException($"Expected a value, got {reader.TokenType}."),
		};
		return Text.IsNotBlank() ? T.Parse(Text!.Trim(), CultureInfo.InvariantCulture) : null;
	}

	public override void Write(Utf8JsonWriter writer, T? value, JsonSerializerOptions options)
	{
		if (value is { } Value)
		{
			writer.WriteStringValue(Convert.ToString(Value, CultureInfo.InvariantCulture));
		}
		else
		{
			writer.WriteNullValue();
		}
	}
}

/// <summary>
/// Reads a JSON array into an immutable array; null, an empty string or an empty array read as an
/// empty array.
/// </summary>
internal sealed class JsonEmptyOrNullToImmutableArrayConverter<T> : JsonConverter<ImmutableArray<T>?>
{
	public override bool HandleNull => true;

	public override ImmutableArray<T>? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		if (reader.TokenType == JsonTokenType.Null || (reader.TokenType == JsonTokenType.String && reader.GetString().IsBlank()))
		{
			return ImmutableArray<T>.Empty;
		}
		return JsonSerializer.Deserialize<ImmutableArray<T>>(ref reader, options);
	}

	public override void Write(Utf8JsonWriter writer, ImmutableArray<T>? value, JsonSerializerOptions options)
	{
		if (value is { IsDefault: false } Value)
		{
			JsonSerializer.Serialize(writer, Value, options);
		}
		else
		{
			writer.WriteNullValue();
		}
	}
}

/// <summary>
/// Reads the filtered-lookup object; null or an empty string read as an empty one (no controlling
/// fields, not dependent, no optional filter).
/// </summary>
internal sealed class JsonEmptyOrNullToFilteredLookupInfoConverter : JsonConverter<FilteredLookupInfo?>
{
	public override bool HandleNull => true;

	public override FilteredLookupInfo? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		if (reader.TokenType == JsonTokenType.Null || (reader.TokenType == JsonTokenType.String && reader.GetString().IsBlank()))
		{
			return new FilteredLookupInfo();
		}
		return JsonSerializer.Deserialize<FilteredLookupInfo>(ref reader, options);
	}

	public override void Write(Utf8JsonWriter writer, FilteredLookupInfo? value, JsonSerializerOptions options)
		=> JsonSerializer.Serialize(writer, value, options);
}

/// <summary>
/// Reads an enum from its name (any case); null, an empty string or a name the enum does not have
/// read as the enum's zero value. Writes the name in lower case, as the service spells it.
/// </summary>
internal sealed class JsonEmptyAndNotRequiredToEnumJsonConverter<TEnum> : JsonConverter<TEnum>
	where TEnum : struct, Enum
{
	public override bool HandleNull => true;

	public override TEnum Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		var ret = default(TEnum);
		if (reader.TokenType == JsonTokenType.String && reader.GetString() is { } Text && Text.IsNotBlank()
			&& Enum.TryParse<TEnum>(Text.Trim(), true, out var Value) && Enum.IsDefined(Value))
		{
			ret = Value;
		}
		else if (reader.TokenType == JsonTokenType.Number && reader.TryGetInt32(out var Number))
		{
			ret = (TEnum)Enum.ToObject(typeof(TEnum), Number);
		}
		return ret;
	}

	public override void Write(Utf8JsonWriter writer, TEnum value, JsonSerializerOptions options)
		=> writer.WriteStringValue(value.ToString().ToLowerInvariant());
}

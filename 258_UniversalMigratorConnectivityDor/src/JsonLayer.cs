using System.ComponentModel.DataAnnotations;
using System.Reflection;

namespace UniversalMigrator.Connectivity.Dordelio;

/// <summary>
/// The text that stands for an enum member in the service's JSON.
/// </summary>
[AttributeUsage(AttributeTargets.Field)]
public sealed class EnumJsonAttribute(string Name) : Attribute
{
	public string Name { get; } = Name;
}

/// <summary>
/// Reads and writes an enum as the texts that its members' <see cref="EnumJsonAttribute"/> give (a
/// member without one as its name), matching them in any case; a number is read as the member's value,
/// and a text that no member has reads as the zero member.
/// </summary>
public sealed class JsonEnumConverter<TEnum> : JsonConverter<TEnum>
	where TEnum : struct, Enum
{
	private static readonly ImmutableArray<(TEnum Value, string Name)> Members =
	[
		.. typeof(TEnum).GetFields(BindingFlags.Public | BindingFlags.Static)
			.Select(x => ((TEnum)x.GetValue(null)!, x.GetCustomAttribute<EnumJsonAttribute>()?.Name ?? x.Name)),
	];

	public override TEnum Read(ref Utf8JsonReader Reader, Type TypeToConvert, JsonSerializerOptions Options)
	{
		if (Reader.TokenType == JsonTokenType.Number)
			return (TEnum)Enum.ToObject(typeof(TEnum), Reader.GetInt64());

		var Text = Reader.GetString();
		return Members.FirstOrDefault(x => string.Equals(x.Name, Text, StringComparison.OrdinalIgnoreCase)).Value;
	}

	public override void Write(Utf8JsonWriter Writer, TEnum Value, JsonSerializerOptions Options)
	{
		var Found = Members.FirstOrDefault(x => EqualityComparer<TEnum>.Default.Equals(x.Value, Value));
		Writer.WriteStringValue(Found.Name ?? Value.ToString());
	}
}

/// <summary>
/// How a property's null value takes part in the JSON (<see cref="JsonSerializeFormatAttribute"/>).
/// </summary>
public enum JsonNullValueHandling
{
	/// <summary>A null value is left out when written.</summary>
	Default,

	/// <summary>A null value is written as null too, so that the service reads it and clears the field.</summary>
	IncludeOnParse,
}

/// <summary>
/// How <see cref="JsonConvert{T}"/> writes a property whose value is null.
/// </summary>
[AttributeUsage(AttributeTargets.Property)]
public sealed class JsonSerializeFormatAttribute(JsonNullValueHandling NullValueHandling) : Attribute
{
	public JsonNullValueHandling NullValueHandling { get; } = NullValueHandling;
}

/// <summary>
/// Marks a record of the service's JSON.
/// </summary>
[AttributeUsage(AttributeTargets.Class)]
public sealed class VibranceAttribute : Attribute
{
}

/// <summary>
/// The shortest length that a text must have to be valid.
/// </summary>
[AttributeUsage(AttributeTargets.Property | AttributeTargets.Field | AttributeTargets.Parameter)]
public sealed class LengthAttribute : ValidationAttribute
{
	public int MinimumLength { get; init; }

	public override bool IsValid(object? Value) => Value is not string Text || Text.Length >= MinimumLength;
}

/// <summary>
/// Reads and writes a record property by property: a property is named by its
/// <see cref="JsonPropertyNameAttribute"/>, else by the options' naming policy, else by its own name,
/// and read in any case where the options say so; a <see cref="JsonIgnoreAttribute"/> leaves it out.
/// Null values are left out when written, unless the property's <see cref="JsonSerializeFormatAttribute"/>
/// includes them.
/// </summary>
public sealed class JsonConvert<T> : JsonConverter<T>
	where T : class
{
	private static readonly ImmutableArray<PropertyInfo> Properties =
	[
		.. typeof(T).GetProperties(BindingFlags.Public | BindingFlags.Instance)
			.Where(x => x.GetIndexParameters().Length == 0 && x.GetMethod is not null && x.GetCustomAttribute<JsonIgnoreAttribute>() is null),
	];

	private static string GetName(PropertyInfo Property, JsonSerializerOptions Options) =>
		Property.GetCustomAttribute<JsonPropertyNameAttribute>()?.Name ?? Options.PropertyNamingPolicy?.ConvertName(Property.Name) ?? Property.Name;

	public override T? Read(ref Utf8JsonReader Reader, Type TypeToConvert, JsonSerializerOptions Options)
	{
		if (Reader.TokenType == JsonTokenType.Null)
			return null;

		using var Document = JsonDocument.ParseValue(ref Reader);
		var Result = (T)Activator.CreateInstance(typeof(T), true)!;
		var Comparison = Options.PropertyNameCaseInsensitive ? StringComparison.OrdinalIgnoreCase : StringComparison.Ordinal;

		foreach (var Item in Document.RootElement.EnumerateObject())
		{
			if (Properties.FirstOrDefault(x => x.SetMethod is not null && string.Equals(GetName(x, Options), Item.Name, Comparison)) is { } Property)
				Property.SetValue(Result, Item.Value.Deserialize(Property.PropertyType, Options));
		}

		return Result;
	}

	public override void Write(Utf8JsonWriter Writer, T Value, JsonSerializerOptions Options)
	{
		Writer.WriteStartObject();

		foreach (var Property in Properties)
		{
			var Item = Property.GetValue(Value);
			if (Item is null && Property.GetCustomAttribute<JsonSerializeFormatAttribute>()?.NullValueHandling != JsonNullValueHandling.IncludeOnParse)
				continue;

			Writer.WritePropertyName(GetName(Property, Options));
			JsonSerializer.Serialize(Writer, Item, Property.PropertyType, Options);
		}

		Writer.WriteEndObject();
	}
}

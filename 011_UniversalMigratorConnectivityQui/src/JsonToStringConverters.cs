using System.Text.Json;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.Quickbooks;

/// <summary>
/// Reads an object that holds one text value under Key (e.g. {"Address":"ann@firm.test"}) as that
/// text, and writes the text back as such an object; null stays null.
/// </summary>
public abstract class SingleValueJsonToStringConverter(string Key) : JsonConverter<string>
{
	public override bool HandleNull => false;

	public override string? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		string? Result = null;

		if (reader.TokenType == JsonTokenType.String)
			Result = reader.GetString();
		else if (reader.TokenType == JsonTokenType.StartObject)
		{
			using var Document = JsonDocument.ParseValue(ref reader);
			if (Document.RootElement.TryGetProperty(Key, out var Value) && Value.ValueKind == JsonValueKind.String)
				Result = Value.GetString();
		}
		else
			reader.Skip();

		return Result;
	}

	public override void Write(Utf8JsonWriter writer, string value, JsonSerializerOptions options)
	{
		writer.WriteStartObject();
		writer.WriteString(Key, value);
		writer.WriteEndObject();
	}
}

public class EmailAddressJsonToStringConverter() : SingleValueJsonToStringConverter(EmailAddressSchema.Value);

public class PhoneNumberJsonToStringConverter() : SingleValueJsonToStringConverter(PhoneNumberSchema.Value);

public class WebAddressJsonToStringConverter() : SingleValueJsonToStringConverter(WebAddressSchema.Value);

public class ValueJsonToStringConverter() : SingleValueJsonToStringConverter(ValueSchema.Value);

// Stands in for Box.Sdk.Gen.Schemas Items, Item and WebLink (Box.Sdk.Gen, not served): the entries of
// a folder listing, each a file, a folder or a web link as its "type" says.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace Box.Sdk.Gen.Schemas;

public class Items
{
	[JsonPropertyName("total_count")]
	public long? TotalCount { get; set; }

	[JsonPropertyName("entries")]
	public IReadOnlyList<Item>? Entries { get; set; }
}

/// <summary>
/// One entry of a folder: exactly one of the three is set.
/// </summary>
[JsonConverter(typeof(ItemJsonConverter))]
public class Item
{
	public FileFull? FileFull { get; init; }

	public FolderMini? FolderMini { get; init; }

	public WebLink? WebLink { get; init; }
}

public class WebLink
{
	[JsonPropertyName("id")]
	public string Id { get; set; } = string.Empty;

	[JsonPropertyName("name")]
	public string? Name { get; set; }
}

internal sealed class ItemJsonConverter : JsonConverter<Item>
{
	public override Item? Read(ref Utf8JsonReader reader, Type typeToConvert, JsonSerializerOptions options)
	{
		using var Document = JsonDocument.ParseValue(ref reader);
		var Element = Document.RootElement;
		var Type = Element.ValueKind == JsonValueKind.Object && Element.TryGetProperty("type", out var Value) ? Value.GetString() : null;

		return Type switch
		{
			"file" => new() { FileFull = Element.Deserialize<FileFull>(options) },
			"folder" => new() { FolderMini = Element.Deserialize<FolderMini>(options) },
			"web_link" => new() { WebLink = Element.Deserialize<WebLink>(options) },
			_ => null,
		};
	}

	public override void Write(Utf8JsonWriter writer, Item value, JsonSerializerOptions options)
	{
		writer.WriteStartObject();
		writer.WriteString("type", value.FileFull is not null ? "file" : value.FolderMini is not null ? "folder" : "web_link");
		var Content = JsonSerializer.SerializeToElement((object?)value.FileFull ?? (object?)value.FolderMini ?? value.WebLink, options);
		if (Content.ValueKind == JsonValueKind.Object)
			foreach (var Property in Content.EnumerateObject())
				Property.WriteTo(writer);
		writer.WriteEndObject();
	}
}

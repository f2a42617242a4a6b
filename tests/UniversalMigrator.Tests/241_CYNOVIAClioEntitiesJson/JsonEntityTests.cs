/*
 * Exercises two JSON behaviours of the entity types with System.Text.Json. The first is
 * Optional<T> keeping a property absent, null or set through a write and a read. The second is a
 * matter's custom field values, read from an array into a dictionary keyed by custom field id and
 * written back as an array.
 */
using System.Data;
using System.Text.Json;
using System.Text.Json.Serialization;
using CYNOVIA.Clio.Entities.Json;

namespace UniversalMigrator.Tests.CYNOVIAClioEntitiesJson;

public class JsonEntityTests
{
	/// <summary>A request body whose fields are each absent, null or set.</summary>
	private record MatterRequest
	{
		public Optional<string?> Description { get; init; }

		public Optional<IdReferenceJson<long, ContactJson>?> Client { get; init; }

		public Optional<IdReferenceJson<long, UserJson>?> Responsible_Attorney { get; init; }

		public Optional<MatterJsonStatus> Status { get; init; }
	}

	/// <summary>
	/// WhenWritingDefault leaves out Responsible_Attorney, which is never assigned, while
	/// Description, set to null, is still written as null. The string enum converter writes Status
	/// as "Open".
	/// </summary>
	private static readonly JsonSerializerOptions Options = new()
	{
		DefaultIgnoreCondition = JsonIgnoreCondition.WhenWritingDefault,
		Converters = { new JsonStringEnumConverter() },
	};

	[Fact]
	public void Optional_KeepsAbsentNullAndSetApart_WhenWrittenAndReadBack()
	{
		var Request = new MatterRequest
		{
			Description = null,
			Client = new IdReferenceJson<long, ContactJson> { Id = 7 },
			Status = MatterJsonStatus.Open,
		};

		var Json = JsonSerializer.Serialize(Request, Options);
		var Read = JsonSerializer.Deserialize<MatterRequest>(Json, Options)!;

		Assert.Equal("""{"Description":null,"Client":{"Id":7},"Status":"Open"}""", Json);
		// Record equality compares every property, so this needs absent, null and set to come back
		// exactly as they were written.
		Assert.Equal(Request, Read);
		Assert.True(Read.Description.IsPresent);
		Assert.Null(Read.Description.Value);
		Assert.True(Read.Responsible_Attorney.IsMissing);
		Assert.Equal(7, Read.Client.Value!.Id);
	}

	[Fact]
	public void CustomFieldValues_AreKeyedByTheirField_AndWrittenBackAsAList()
	{
		const string Json = """
			{ "id": 1, "display_number": "00001-Smith",
			  "custom_field_values": [
			    { "id": "numeric-5", "value": 12.50, "custom_field": { "id": 100 } },
			    { "id": "checkbox-6", "value": true, "custom_field": { "id": 200 } },
			    { "id": "text_line-7", "value": "Smith", "custom_field": { "id": 300 } } ] }
			""";
		// Case-insensitive matching lets lower-case keys such as custom_field_values bind to the
		// underscored property names.
		var Options = new JsonSerializerOptions { PropertyNameCaseInsensitive = true };

		var Matter = JsonSerializer.Deserialize<MatterJson>(Json, Options)!;
		var Values = Matter.Custom_Field_Values;

		Assert.Equal([100L, 200L, 300L], Values.Keys.Order());
		// Each value is kept as the JSON text it was read from: 12.50 keeps its trailing zero, and
		// true becomes the string "true".
		Assert.Equal(["numeric-5", "12.50"], [Values[100].Id, Values[100].Value]);
		Assert.Equal("true", Values[200].Value);
		Assert.Equal("Smith", Values[300].Value);

		var Written = JsonSerializer.Serialize(Matter, Options);
		// Written back under the property's own name, Custom_Field_Values, as an array; reading
		// that output again must give the same dictionary.
		Assert.Equal(JsonValueKind.Array, JsonDocument.Parse(Written).RootElement.GetProperty("Custom_Field_Values").ValueKind);
		Assert.Equal(Values, JsonSerializer.Deserialize<MatterJson>(Written, Options)!.Custom_Field_Values);
	}

}

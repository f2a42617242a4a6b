// Stands in for NetCoreForce.Client.Models.CreateResponse (not served here): the answer to a
// record create (id, success flag, errors), read by its JSON names.
using System.Text.Json;
using System.Text.Json.Serialization;

namespace NetCoreForce.Client.Models;

public class CreateResponse
{
	[JsonPropertyName("id")]
	public string? Id { get; set; }

	[JsonPropertyName("success")]
	public bool Success { get; set; }

	[JsonPropertyName("errors")]
	public List<JsonElement>? Errors { get; set; }
}

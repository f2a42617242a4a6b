/*
 * Holds one bill configuration entry: required text with optional show and CSS strings.
 */
using System.Text.Json;
namespace CYNOVIA.Clio.Entities.Json;
public record BillConfigJson : JsonRecord
{
	public required string Text { get; init; }
	public string? Show { get; init; }
	public string? CSS { get; init; }
}

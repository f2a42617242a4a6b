/*
 * Keeps one external property as a name and value pair with its own Id, since it derives from the
 * non-keyed JsonRecord.
 */
using System.Text.Json;

namespace CYNOVIA.Clio.Entities.Json;

/// <summary>
///     External Property Data
/// </summary>
public record ExternalPropertyJson : JsonRecord
{
	public long   Id    { get; init; }
	public string Name  { get; init; }
	public string Value { get; init; }
}

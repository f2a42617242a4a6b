/*
 * User reference holding a numeric id and the JSON "displayName" value, which is exposed as Name.
 */
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LexWorkplace;
public record UserReferenceJson : JsonRecord<long>
{
	[JsonPropertyName("displayName")]
	public string? Name { get; init; }
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

using System;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace UniversalMigrator.Connectivity.CloudLex;
/// <summary>
/// Reference to a CloudLex Law Type.
/// </summary>
public record ConfigurationJsonLawType
	: JsonRecord, IHasId<long>
{
	/// <summary>
	/// Law Type ID.
	/// </summary>
	[JsonPropertyName("law_type_id")]
	public long Id { get; init; }
	
	/// <summary>
	/// Name of the Law Type.
	/// </summary>
	[JsonPropertyName("law_type_name")]
	public string Name { get; init; }

	/// <summary>
	/// Shows the id from "law_type_id" and the name from "law_type_name", appended after the base
	/// builder's own entries in that order.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Data.Add(Name);
}

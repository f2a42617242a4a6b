using System.Text.Json;
using System.Text.Json.Serialization;
namespace UniversalMigrator.Connectivity.CloudLex;
/// <summary>
/// Reference to a CloudLex Jurisdiction.
/// </summary>
public record ConfigurationJsonJurisdiction
	: JsonRecord, IHasId<long>
{
	/// <summary>
	/// Jurisdiction ID.
	/// </summary>
	[JsonPropertyName("jurisdiction_id")]
	public long Id { get; init; }
	
	/// <summary>
	/// Name of the Jurisdiction.
	/// </summary>
	public string Name { get; init; }

	/// <summary>
	/// Shows the id read from "jurisdiction_id" and the Name, appended after whatever the base
	/// builder already holds for this record.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Data.Add(Name);
}

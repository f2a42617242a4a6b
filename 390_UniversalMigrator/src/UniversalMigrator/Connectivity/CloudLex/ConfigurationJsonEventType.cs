using System;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace UniversalMigrator.Connectivity.CloudLex;
/// <summary>
/// Reference to a CloudLex Event Type.
/// </summary>
public record ConfigurationJsonEventType
	: JsonRecord, IHasId<long>
{
	/// <summary>
	/// Event Type ID.
	/// </summary>
	[JsonPropertyName("label_id")]
	public long Id { get; init; }
	
	/// <summary>
	/// Name of the Event Type.
	/// </summary>
	public string Name { get; init; }

	/// <summary>
	/// Shows the id read from "label_id" and the Name; other entries in the base builder keep their
	/// order ahead of these two.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Data.Add(Name);
}

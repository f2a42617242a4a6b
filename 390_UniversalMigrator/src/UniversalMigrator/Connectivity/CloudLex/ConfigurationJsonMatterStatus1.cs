using System.Collections.Immutable;
using System.Text.Json;
using System.Text.Json.Serialization;
namespace UniversalMigrator.Connectivity.CloudLex;
/// <summary>
/// Reference to a CloudLex Matter Status.
/// </summary>
public record ConfigurationJsonMatterStatus1
	: JsonRecord, IHasId<long>
{
	/// <summary>
	/// Matter Status ID.
	/// </summary>
	[JsonPropertyName("matter_status_id")]
	public long Id { get; init; }
	
	/// <summary>
	/// Name of the Matter Status.
	/// </summary>
	[JsonPropertyName("matter_status_name")]
	public string Name { get; init; }
	
	/// <summary>
	/// Child Matter Statuses.
	/// </summary>
	[JsonPropertyName("matter_sub_status")]
	public ImmutableArray<ConfigurationJsonMatterStatus2>? Children { get; init; }

	/// <summary>
	/// Only this status's id and name are shown; Children is not listed, and it stays null rather
	/// than empty when "matter_sub_status" is absent.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Data.Add(Name);
}

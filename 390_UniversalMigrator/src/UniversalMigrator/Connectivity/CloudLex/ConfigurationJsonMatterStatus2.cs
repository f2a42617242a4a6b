using System.Text.Json;
using System.Text.Json.Serialization;
namespace UniversalMigrator.Connectivity.CloudLex;
/// <summary>
/// Reference to a CloudLex Matter Status.
/// </summary>
public record ConfigurationJsonMatterStatus2
	: JsonRecord, IHasId<long>
{
	/// <summary>
	/// Matter Sub Status ID.
	/// </summary>
	[JsonPropertyName("matter_sub_status_id")]
	public long Id { get; init; }
	
	/// <summary>
	/// Name of the Matter SubStatus.
	/// </summary>
	[JsonPropertyName("matter_sub_status_name")]
	public string Name { get; init; }

	/// <summary>
	/// Shows the sub-status id and name; the parent matter status is not referenced, so the
	/// debugger text alone does not say which status owns it.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Id.Add(Id).Data.Add(Name);
}

/*
 * One matter stage as read from JSON, keyed by a string.
 */
using System.Diagnostics;
using System.Text.Json.Serialization;

namespace CYNOVIA.FenviRex;

[DebuggerDisplay("{GetDebuggerDisplay(),nq}")]
public record MatterStageJson : JsonBase<string,MatterStageForeignKeysJson>
{
	/// <summary>
	/// StepName and Description use null! to satisfy nullable checks.
	/// </summary>
	public string        StepName                      { get; init; } = null!;
	public string        Description                   { get; init; } = null!;
#pragma warning disable SA1118 // Parameter should not span multiple lines
	/// <summary>
	/// Read through BoolJsonConverter_TF, not as a JSON boolean.
	/// </summary>
	[JsonConverter(typeof(BoolJsonConverter_TF))] public bool AssignToManditory { get; init; }
	public MatterStatus? ActionStatus                  { get; init; }
#pragma warning restore SA1118 // Parameter should not span multiple lines
}

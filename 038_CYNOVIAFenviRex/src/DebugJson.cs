/*
 * Record of optional string values read from JSON. Every property is nullable and init-only, so a
 * value missing from the input stays null.
 */
#nullable enable

namespace CYNOVIA.FenviRex;

public record DebugJson
	: JsonRecord
{
	public String? RequestTime { get; init; }
	public String? Mem { get; init; }
	public String? Server { get; init; }
	public String? Cb { get; init; }
	public String? Time { get; init; }
	public String? AppLoad { get; init; }
	public String? App { get; init; }
	public String? Db { get; init; }
	public String? Dbc { get; init; }
	public String? Qc { get; init; }
	public String? Uqc { get; init; }
	public String? Fc { get; init; }
	public String? Rl { get; init; }
}

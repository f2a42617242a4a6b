/*
 * Record for one version of a document file: its version number, a reference to the parent file by
 * long id, and its upload headers and URLs. Its debugger display adds the version number.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record DocumentVersionJson : JsonBase<long>
{
	public long Version { get; init; }
	public IdReferenceJson<long,DocumentFileJson> Document { get; init; }
	public ImmutableDictionary<string,string> Put_Headers { get; init; } = ImmutableDictionary<string, string>.Empty;
	public string Put_Url { get; init; } = string.Empty;
	public string Self_Url { get; init; } = string.Empty;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		DisplayBuilder output =
			base.GetDebuggerDisplayBuilder(Builder);
		output.Data.AddExpression(Version);
		return output;
	}
}

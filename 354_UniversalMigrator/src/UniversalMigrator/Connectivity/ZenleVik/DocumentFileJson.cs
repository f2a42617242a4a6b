/*
 * Record for a stored document file: its matter and folder references by long id, name and path
 * text, an optional assigned date, and upload headers and URLs. Its debugger display adds Name to
 * the base display.
 */
using System.Collections.Immutable;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record DocumentFileJson : JsonBase<long>
{
	public IdReferenceJson<long,MatterJson> Case { get; init; }
	public IdReferenceJson<long,DocumentFolderJson> Folder { get; init; }
	public string Name { get; init; } = string.Empty;
	public string Path { get; init; } = string.Empty;
	public string Filename { get; init; } = string.Empty;
	public string Description { get; init; } = string.Empty;
	public DateTimeOffset? Assigned_Date { get; init; }
	/// <summary>
	/// Set to an empty dictionary, not null, when no headers are given.
	/// </summary>
	public ImmutableDictionary<string,string> Put_Headers { get; init; } = ImmutableDictionary<string, string>.Empty;
	public string Put_Url { get; init; } = string.Empty;
	public string Self_Url { get; init; } = string.Empty;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		DisplayBuilder output =
			base.GetDebuggerDisplayBuilder(Builder);
		output.Data.Add(Name);
		return output;
	}
}

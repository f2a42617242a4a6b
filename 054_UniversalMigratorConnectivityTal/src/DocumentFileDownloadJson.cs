/*
 * Record carrying a download URL, which it appends to the debugger display built by its base
 * record.
 */
namespace UniversalMigrator.Connectivity.Tallerel;

public record DocumentFileDownloadJson : JsonBase
{
	public string Url { get; init; } = string.Empty;

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(Url);
	}
}

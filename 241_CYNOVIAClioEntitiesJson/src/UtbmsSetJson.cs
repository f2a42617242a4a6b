/*
 * Record for a UTBMS set with a long ID, a name and an enabled flag, whose debugger display shows
 * the status before the name.
 */
namespace CYNOVIA.Clio.Entities.Json;

public record UtbmsSetJson : JsonBase<long, UtbmsSetJson>
{
	public string? Name { get; init; }
	public bool Enabled { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Status.IsEnabled(Enabled).Data.Add(Name);
	}
}

/*
 * Describes an avatar record keyed by a long id and adds its Url to the debugger display after the
 * base entries.
 */
namespace CYNOVIA.Clio.Entities.Json;

public record AvatarJson : JsonBase<long, AvatarJson>
{
	public string Url { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Url);
	}
}

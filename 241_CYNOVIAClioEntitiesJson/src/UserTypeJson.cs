/*
 * Record for a user type with a long ID and a name, and the name is added to the base debugger
 * display.
 */
namespace CYNOVIA.Clio.Entities.Json;

public record UserTypeJson : JsonBase<long, UserTypeJson>
{
	public string? Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
	}
}

/*
 * Name/value JSON record; its debugger display adds Name and Value as a pair after the base
 * display data.
 */
namespace UniversalMigrator.Connectivity.Dordelio;

public record AttributeJson : JsonBase
{
	public string Name { get; init; }
	public string Value { get; init; }
	
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base
		.GetDebuggerDisplayBuilder(Builder)
		.Data
			.AddNameValue(Name, Value);
}

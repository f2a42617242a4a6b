/*
 * Declares a tag record carrying a Name, plus three empty account, activity and matter subtypes
 * that share its shape and debugger display.
 */
namespace UniversalMigrator.Connectivity.PracticePanther;

public record AccountTagJson : TagJson;

public record ActivityTagJson : TagJson;

public record MatterTagJson : TagJson;

public record TagJson : JsonBase
{
	public string Name { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name);
}

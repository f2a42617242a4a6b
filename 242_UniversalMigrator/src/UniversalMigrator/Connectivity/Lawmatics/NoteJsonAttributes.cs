/*
 * Holds a note's name and body as attributes.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record NoteJsonAttributes : JsonAttributes
{
	public string? Name { get; init; }

	public string? Body { get; init; }

	/// <summary>
	/// Adds Name to the Data section and Body to the Postfix section, after the base entries.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(Body);
}

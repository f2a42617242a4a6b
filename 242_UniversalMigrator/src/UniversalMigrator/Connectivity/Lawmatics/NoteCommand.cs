/*
 * A command that carries a note's name, its body, and its Notable_Type and Notable_Id values.
 */
namespace UniversalMigrator.Connectivity.Lawmatics;

public record NoteCommand : Command
{
	public Optional<string?> Name { get; init; }

	public Optional<string?> Body { get; init; }

	public Optional<JsonType> Notable_Type { get; init; }

	public Optional<string?> Notable_Id { get; init; }

	/// <summary>
	/// Extends the base content by passing each Optional property to AddCustom under its own
	/// property name.
	/// </summary>
	protected override ExpandoObject GetNextContent()
		=> base.GetNextContent()
			.AddCustom(Name, nameof(Name))
			.AddCustom(Body, nameof(Body))
			.AddCustom(Notable_Type, nameof(Notable_Type))
			.AddCustom(Notable_Id, nameof(Notable_Id));
}

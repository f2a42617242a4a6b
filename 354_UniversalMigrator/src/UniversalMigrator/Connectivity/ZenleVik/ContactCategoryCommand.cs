/*
 * Holds a contact category request: GetNextContent extends the base content with the Optional
 * Name, keyed by its nameof name.
 */
using System.Dynamic;
using System.Text.Json;


namespace UniversalMigrator.Connectivity.ZenleVik;



public record ContactCategoryCommand : Command
{
	public Optional<string> Name { get; init; } = new();

	protected override ExpandoObject GetNextContent() =>
		base.GetNextContent().
			McAdd(Name, nameof(Name));

	public ContactCategoryCommand() { }
}

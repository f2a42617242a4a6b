/*
 * Adds the practice area Name to the base command content under the key "name".
 */
using System.Text.Json;

namespace UniversalMigrator.Connectivity.ZenleVik;

public record PracticeAreaCommand : Command
{
	public Optional<string> Name { get; init; } = new();

	protected override System.Dynamic.ExpandoObject GetNextContent()
		=> (base.GetNextContent()).McAdd(Name, "name");
}

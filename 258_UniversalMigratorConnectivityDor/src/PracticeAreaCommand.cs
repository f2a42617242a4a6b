/*
 * Builds practice-area command content by adding Title to the base content, passing the
 * JsonFields.PracticeAreaJson field set with it.
 */
using System.Collections.Immutable;
using System.Dynamic;
using System.Text.Json;

namespace UniversalMigrator.Connectivity.Dordelio;

public record PracticeAreaCommand : JsonCommandBase
{
	public Optional<string> Title { get; init; } = new();

	protected override ExpandoObject GetNextContent()
	{
		var AllowedFields = JsonFields.PracticeAreaJson;
		return base.GetNextContent()
			.AddCustom(Title, AllowedFields, nameof(Title));
	}
}

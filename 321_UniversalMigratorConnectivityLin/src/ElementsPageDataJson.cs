/*
 * Holds the id list from the JSON property named by ElementsNode; these ids are looked up in the
 * included objects.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LinkedIn
{
	public record ElementsPageDataJson
		: DisplayRecord
	{
		public const string ElementsNode = "*elements";

		[JsonPropertyName(ElementsNode)]
		public ImmutableArray<string>? Elements { get; init; }
	}
}

/*
 * Base for page responses: the included objects arrive as a JSON array and are keyed by each
 * object's id through DynamicJsonDictionaryConverter.
 */
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.LinkedIn
{
	public abstract record PageResponseJson
		: DisplayRecord
	{
		[JsonConverter(typeof(DynamicJsonDictionaryConverter))]
		public ImmutableDictionary<string, DynamicJson>? Included { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(
			DisplayBuilder Builder
			)
			=> base.GetDebuggerDisplayBuilder(Builder);
	}
}

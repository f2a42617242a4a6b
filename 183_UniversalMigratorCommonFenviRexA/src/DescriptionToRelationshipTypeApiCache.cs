/*
 * Indexes the relationship types enumerated from Cache by their Description text, so a type can be
 * found from a description string.
 */
namespace UniversalMigrator.Common.FenviRex.Agents
{
	public class DescriptionToRelationshipTypeApiCache : AsyncLookup<string, RelationshipTypeJson>
	{
		public required RelationshipTypeApiCache Cache { protected get; init; }

		protected override IAsyncEnumerable<RelationshipTypeJson> GetValuesAsync() => Cache;

		protected override string GetId(RelationshipTypeJson Input) => Input.Description;
		/// <summary>
		/// Descriptions differing only in case, such as "Client" and "CLIENT", resolve to the same
		/// key.
		/// </summary>
		protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
	}
}

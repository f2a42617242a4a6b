/*
 * Maps relationship type names to types read from Cache, comparing names without regard to case.
 * After the base initialization, it also records the type named MatterRoles.Unspecified.
 */
namespace UniversalMigrator.Common.FenviRex.Agents
{
	public class NameToRelationshipTypeApiCache : AsyncDictionary<string, RelationshipTypeJson>
	{
		public RelationshipTypeJson? Unspecified { get; private set; }

		public required RelationshipTypeApiCache Cache { protected get; init; }

		protected override async Task InitializeAsync()
		{
			await base.InitializeAsync().ConfigureAwait(false);
			// Runs after the base call so that ById is already filled from Cache when the
			// Unspecified entry is looked up.
			Unspecified = ById.TryGetValue(MatterRoles.Unspecified);
		}

		protected override IAsyncEnumerable<RelationshipTypeJson> GetValuesAsync() => Cache;

		protected override string GetId(RelationshipTypeJson Input) => Input.Name;
		protected override IEqualityComparer<string> GetIdsComparer() => StringComparer.InvariantCultureIgnoreCase;
	}
}

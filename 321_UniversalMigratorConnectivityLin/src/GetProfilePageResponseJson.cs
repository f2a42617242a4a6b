/*
 * Three records model a doubly nested Data wrapper around the profile id list, which
 * DynamicListResponses.Create follows with a null check at each level.
 */
namespace UniversalMigrator.Connectivity.LinkedIn
{
	public record GetProfilePageResponseJson
		: PageResponseJson
	{
		public GetProfilePageResponseJson_1? Data { get; init; }
	}

	public record GetProfilePageResponseJson_1
		: DisplayRecord
	{
		public GetProfilePageResponseJson_2? Data { get; init; }
	}

	public record GetProfilePageResponseJson_2
		: DisplayRecord
	{
		public ElementsPageDataJson? IdentityDashProfilesByMemberIdentity { get; init; }
	}
}

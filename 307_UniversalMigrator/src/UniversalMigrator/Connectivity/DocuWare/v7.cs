namespace UniversalMigrator.Connectivity.DocuWare;

/// <summary>
/// Paths and query names of the platform's organization API that the user endpoints read.
/// </summary>
internal static class v7
{
	internal static class Paths
	{
		/// <summary>The groups of one user, named by the <see cref="Params.Id"/> query value.</summary>
		public const string UserGroup = "/DocuWare/Platform/Organization/UserGroups";

		/// <summary>The roles of one user, named by the <see cref="Params.Id"/> query value.</summary>
		public const string UserRole = "/DocuWare/Platform/Organization/UserRoles";
	}

	internal static class Params
	{
		/// <summary>The query name of the user id.</summary>
		public const string Id = "UserId";
	}
}

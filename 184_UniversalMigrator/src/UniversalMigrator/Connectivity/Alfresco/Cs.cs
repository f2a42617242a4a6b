namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// Texts of the requests: resource paths relative to the shard's API host (as "nodes/{id}/children"
/// and "people" are), and the search service's language and location names.
/// </summary>
internal static class Cs
{
	internal static class api
	{
		internal static class v1
		{
			public const string sites = "sites";
			public const string sitesPrefix = "sites/";
			public const string tags = "tags";
			public const string tagsPrefix = "tags/";
			public const string search = "search";
		}
	}

	/// <summary>Path before a node id; the version fragments follow the id.</summary>
	public const string alfresco = "nodes/";
	public const string versionsSegment = "/versions/";
	public const string versionsSuffix = "/versions";

	public const string afts = "afts";
	public const string cmis = "cmis";
	public const string lucene = "lucene";

	public const string nodes = "nodes";
	public const string nodesDeleted = "deleted-nodes";
	public const string versions = "versions";

	public const string NotImplementedSearchRequestLanguage = "Search language not supported: ";
	public const string NotImplementedSearchRequestLocation = "Search location not supported: ";
}

namespace UniversalMigrator.Connectivity.Alfresco;

/// <summary>
/// Query argument names, and the field names that an include argument lists.
/// </summary>
internal static class Keys
{
	public const string SkipCount = "skipCount";
	public const string MaxItems = "maxItems";
	public const string Includes = "include";

	public const string IsRoot = "isRoot";
	public const string Assignee = "assignee";
	public const string Properties = "properties";
	public const string Aspects = "aspects";
	public const string IsFile = "isFile";
}

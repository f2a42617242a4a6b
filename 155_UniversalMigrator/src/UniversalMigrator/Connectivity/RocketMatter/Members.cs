namespace UniversalMigrator.Connectivity.RocketMatter;

/// <summary>
/// Names shown in the debugger display of the responses.
/// </summary>
public static class Members
{
	/// <summary>Label of the entry count of a page response.</summary>
	public const string ResponseEntriesName = "Entries";
}

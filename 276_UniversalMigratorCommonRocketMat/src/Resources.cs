namespace UniversalMigrator.Common.RocketMatter;

/// <summary>
/// Fixed texts the agents put into packets: the empty fallback for a missing value, and the names
/// that tell a contact's addresses and numbers apart inside their ids.
/// </summary>
public static class Resources
{
	public const string EmptyString = "";

	public const string Home = "Home";

	public const string Work = "Work";

	public const string WorkFax = "WorkFax";

	public const string Mobile = "Mobile";

	/// <summary>
	/// Leads the id of a contact's note, ahead of the contact's id.
	/// </summary>
	public const string DefaultId_Note = "Note";
}

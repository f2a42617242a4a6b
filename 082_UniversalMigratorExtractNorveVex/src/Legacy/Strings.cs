// The column names, query and printed tokens of the calendar record: their text is not in this
// repository, so each name gives its own.
namespace UniversalMigrator.Extract.NorveVex.Legacy;

/// <summary>
/// Every value is made by nameof at compile time, so each is a true constant that can serve as a
/// switch case label or an attribute argument; identifiers in one class must differ, so no two
/// members here share a text.
/// </summary>
internal static class Strings
{
	/// <summary>
	/// Renaming a member also changes its text, since nameof follows the identifier: after a
	/// rename, Id would hold the new name, and every lookup made through it would use that new
	/// text.
	/// </summary>
	public const string Id = nameof(Id);
	public const string Added_to = nameof(Added_to);
	public const string Added_by = nameof(Added_by);
	public const string Link_type = nameof(Link_type);
	public const string Link_id = nameof(Link_id);
	public const string Subject = nameof(Subject);
	public const string Label = nameof(Label);
	public const string Description = nameof(Description);
	public const string Location = nameof(Location);
	/// <summary>
	/// Case and underscores are kept exactly: Datetime_From is 13 characters, and Datetime_Till
	/// differs from it only in its last four.
	/// </summary>
	public const string Datetime_From = nameof(Datetime_From);
	public const string Datetime_Till = nameof(Datetime_Till);
	public const string AllDay_Event = nameof(AllDay_Event);
	public const string Last_updated = nameof(Last_updated);
	public const string O365_id = nameof(O365_id);
	public const string Google_id = nameof(Google_id);
	public const string Google_last_updated = nameof(Google_last_updated);
	public const string O365_last_updated = nameof(O365_last_updated);
	public const string File_type = nameof(File_type);
	public const string File_number = nameof(File_number);
	public const string SourceObject = nameof(SourceObject);
	public const string SelectStatement = nameof(SelectStatement);
	/// <summary>
	/// The two ToString tokens and the twenty PrintMembers tokens below differ only in their
	/// numeric suffix, so the text of PrintMembers_token1 is a prefix of PrintMembers_token10
	/// through PrintMembers_token19. A prefix match on token1 would therefore also find those ten.
	/// </summary>
	public const string ToString_token1 = nameof(ToString_token1);
	public const string ToString_token2 = nameof(ToString_token2);
	public const string PrintMembers_token1 = nameof(PrintMembers_token1);
	public const string PrintMembers_token2 = nameof(PrintMembers_token2);
	public const string PrintMembers_token3 = nameof(PrintMembers_token3);
	public const string PrintMembers_token4 = nameof(PrintMembers_token4);
	public const string PrintMembers_token5 = nameof(PrintMembers_token5);
	public const string PrintMembers_token6 = nameof(PrintMembers_token6);
	public const string PrintMembers_token7 = nameof(PrintMembers_token7);
	public const string PrintMembers_token8 = nameof(PrintMembers_token8);
	public const string PrintMembers_token9 = nameof(PrintMembers_token9);
	public const string PrintMembers_token10 = nameof(PrintMembers_token10);
	public const string PrintMembers_token11 = nameof(PrintMembers_token11);
	public const string PrintMembers_token12 = nameof(PrintMembers_token12);
	public const string PrintMembers_token13 = nameof(PrintMembers_token13);
	public const string PrintMembers_token14 = nameof(PrintMembers_token14);
	public const string PrintMembers_token15 = nameof(PrintMembers_token15);
	public const string PrintMembers_token16 = nameof(PrintMembers_token16);
	public const string PrintMembers_token17 = nameof(PrintMembers_token17);
	public const string PrintMembers_token18 = nameof(PrintMembers_token18);
	public const string PrintMembers_token19 = nameof(PrintMembers_token19);
	public const string PrintMembers_token20 = nameof(PrintMembers_token20);
}

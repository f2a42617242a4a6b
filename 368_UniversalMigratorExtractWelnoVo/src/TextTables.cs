// The text of these tables is not in this repository: the query texts of the matter, bankruptcy-case,
// matter-account-link, journal and judgment readers, and the debugger display labels. Each constant gives
// its own name; the new records read their columns by their property names, as MatterJmtDate does.
namespace UniversalMigrator.Extract.WelnoVo.Legacy;

internal static class Queries
{
	public const string Matters = nameof(Matters);
	public const string MatterBankruptcies = nameof(MatterBankruptcies);
	public const string MatterAccountLinks = nameof(MatterAccountLinks);
}

internal static class Journal_
{
	public const string NameOfTable_Journal = nameof(NameOfTable_Journal);
}

internal static class Judgment_
{
	public const string NameOfTable_Judgment = nameof(NameOfTable_Judgment);
}

internal static class DisplayStrings
{
	public const string MatterId = nameof(MatterId);
}

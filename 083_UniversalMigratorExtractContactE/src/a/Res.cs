// Stand-in for the hidden text table Res (the subjects given to contact notes): the original table is
// not in this repository, so every text is string.Empty.
namespace UniversalMigrator.Extract.ContactEase.Agents;

internal static class Res
{
	internal static string ContactNote_Prefix => string.Empty;

	internal static string ContactNote_Fallback => string.Empty;
}

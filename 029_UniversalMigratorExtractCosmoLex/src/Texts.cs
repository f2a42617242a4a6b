// The texts of these tables are not in this repository: each constant gives its own name.
// (The id prefix of the notes made from contacts and matters, the text put where a value is
// missing, and the names and file texts of the invoice documents.)

namespace UniversalMigrator.Extract.CosmoLex.Agents;

internal static partial class Agent
{
	public const string Tag = nameof(Tag);
}

internal static class Tag
{
	public const string Unavailable = nameof(Unavailable);
}

internal static class MigrationArgs_Universal
{
	public const string SearchDownLocations_TablesAndNav_MatterNote = nameof(SearchDownLocations_TablesAndNav_MatterNote);
}

internal static class DB
{
	public const string NullStr = nameof(NullStr);
	public const string DefaultNameSeparator = nameof(DefaultNameSeparator);
	public const string DefaultFileExtension = nameof(DefaultFileExtension);
	public const string Html = nameof(Html);
	public const string PdfFileExtension = nameof(PdfFileExtension);

	internal static class DocumentFilePacket
	{
		public static string Id() => nameof(DocumentFilePacket);
	}

	internal static class DocumentContentPacket
	{
		public static string Id() => nameof(DocumentContentPacket);
	}
}

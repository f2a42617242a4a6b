// The text of these tables is not in this repository: only the members that the part's files use;
// a constant gives its own name, an accessor of the message table gives empty text.
namespace Resources
{
	internal static class MessageTable
	{
		public static string GetMessage8() => string.Empty;

		public static string GetMessage10() => string.Empty;

		public static string GetMessage11() => string.Empty;
	}
}

namespace UniversalMigrator.Transform.Communication_To_DocumentFile
{
	internal static class EmailAddresses
	{
		public const string UnknownAddress = nameof(UnknownAddress);
	}
}

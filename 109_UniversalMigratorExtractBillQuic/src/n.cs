// The display names of the BillQuick agents: their text is not in this repository, so each name
// gives its own.
namespace UniversalMigrator.Extract.BillQuick;

internal static class n
{
	public static string userAgent { get; } = nameof(userAgent);
}

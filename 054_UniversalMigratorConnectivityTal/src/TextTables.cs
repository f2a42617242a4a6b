// The text of these tables is not in this repository: the service paths that the endpoints put after the
// shard's host name. Each constant gives its own name.

namespace UniversalMigrator.Connectivity.Tallerel;

internal static class UriPaths
{
	internal static class Connectivity_Tallerel
	{
		public const string CalendarEntry = nameof(CalendarEntry);
		public const string ContactConfig = nameof(ContactConfig);
		public const string ContactCustomFieldValues = nameof(ContactCustomFieldValues);
	}
}

internal static class Paths
{
	public const string ReportSets = nameof(ReportSets);
	public const string Tokens = nameof(Tokens);
}

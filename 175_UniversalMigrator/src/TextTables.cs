// The text of these tables is not in this repository: the prefixes of the ids that the extractors
// make and the literal texts they put in place of a missing value. Each constant gives its own
// name.

namespace UniversalMigrator.Extract.Cal.Agents
{
	internal static class IdPrefixes
	{
		public const string EventType = nameof(EventType);
	}

	internal static class Literals
	{
		public const string Empty = nameof(Empty);
	}
}

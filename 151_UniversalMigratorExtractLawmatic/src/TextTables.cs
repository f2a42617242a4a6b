// The text of these tables is not in this repository: the text put where a source value is
// missing or undefined, and the message of a record in an invalid format. Each constant gives its
// own name.

global using static UniversalMigrator.Extract.Lawmatics.Agents.Missing;

namespace UniversalMigrator.Extract.Lawmatics.Agents
{
	internal static class Missing
	{
		public const string MISSING = nameof(MISSING);
	}

	internal static class Undefined
	{
		public const string String = nameof(String);
	}
}

namespace UniversalMigrator.Extract.Lawmatics.Properties
{
	internal static class Resources
	{
		public const string InvalidFormat = nameof(InvalidFormat);
	}
}

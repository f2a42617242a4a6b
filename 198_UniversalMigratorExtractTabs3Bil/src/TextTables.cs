// The text of these tables is not in this repository: the numbered column names and query texts of
// the Tabs3 Billing readers, and the ids, labels and prefixes of its agents. A numbered accessor
// gives empty text; every other member gives its own name.
namespace UniversalMigrator.Extract.Tabs3Billing.Legacy
{
	internal static class SpecialTexts
	{
		public static string SpecialMemberName(int Number) => string.Empty;

		public static string SpecialCommandText(int Number) => string.Empty;
	}
}

namespace UniversalMigrator.Extract.Tabs3Billing.Agents
{
	internal static class Ids
	{
		public const string TimeActivityPrefix_Billed = nameof(TimeActivityPrefix_Billed);
		public const string TimeActivityPrefix_Unbilled = nameof(TimeActivityPrefix_Unbilled);
		public const string Unknown = nameof(Unknown);
		public const string UserSuffix = nameof(UserSuffix);
	}

	internal static class Translate
	{
		public static string GLOBAL_ID() => nameof(GLOBAL_ID);
		public static string NoSubject() => nameof(NoSubject);
		public static string Note1() => nameof(Note1);
		public static string Note2() => nameof(Note2);
		public static string Note3() => nameof(Note3);
	}
}

namespace UniversalMigrator.Extract.Tabs3Billing
{
	internal static class InternalConstants
	{
		public const string OP_Tabs3Billing = nameof(OP_Tabs3Billing);
	}
}

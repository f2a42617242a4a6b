// The text of these tables is not in this repository: the plural names of the extracted record kinds
// that a run's output shows, and the subject given to records that have none. Each property gives its
// own name.

namespace UniversalMigrator.Extract.Tallerel.Resources
{
	internal static class Localization
	{
		public static string CalendarEntries => nameof(CalendarEntries);
		public static string Contacts => nameof(Contacts);
		public static string ExpenseEntries => nameof(ExpenseEntries);
		public static string FeeEntries => nameof(FeeEntries);
		public static string Invoices => nameof(Invoices);
		public static string MatterNotes => nameof(MatterNotes);
		public static string MatterParticipatingContacts => nameof(MatterParticipatingContacts);
		public static string Matters => nameof(Matters);
		public static string MatterStages => nameof(MatterStages);
		public static string Organizations => nameof(Organizations);
		public static string PracticeAreas => nameof(PracticeAreas);
		public static string TaskEntrieDeadlines => nameof(TaskEntrieDeadlines);
		public static string TimeEntries => nameof(TimeEntries);
	}
}

namespace UniversalMigrator.Extract.Tallerel.Agents
{
	internal static class R
	{
		public static string Untitled => nameof(Untitled);
	}
}

// The text of these tables is not in this repository: the parent types, rate type, yes/no words
// and default contact category that the service takes, the parent type of a task's attendees and
// the packet type that stands for none. Each constant gives its own name.

namespace UniversalMigrator.Inject.SimpleLaw
{
	internal static class Agent_Constants
	{
		internal static class SimpleLaw
		{
			public const string TaskParent = nameof(TaskParent);
		}
	}

	internal static class DataUtilities
	{
		public const string MigrationDataPacket_Default = nameof(MigrationDataPacket_Default);
	}

	internal static class Activity
	{
		internal static class Type
		{
			public const string MatterPacket = nameof(MatterPacket);
			public const string ContactPacket = nameof(ContactPacket);
		}

		internal static class SimpleLawApi
		{
			internal static class RateType
			{
				public const string HOURLY = nameof(HOURLY);
			}
		}
	}

	/// <summary>
	/// The agents also name these by themselves (nameof(Matter)), through the project's static using.
	/// </summary>
	internal static class ParentTypes
	{
		public const string Matter = nameof(Matter);
		public const string Contact = nameof(Contact);
		public const string MatterExpense = nameof(MatterExpense);
	}

	internal static class Constants
	{
		public const string adverb_boolean_yes = nameof(adverb_boolean_yes);
		public const string adverb_boolean_no = nameof(adverb_boolean_no);
	}

	internal static class Constant
	{
		public const string DefaultCode = nameof(DefaultCode);
	}
}

// The text of these tables is not in this repository: the titles of the service's default case
// statuses, its role, status and relationship names. Each constant gives its own name.

namespace UniversalMigrator.Common.Dordelio
{
	internal static class Constants
	{
		public static class DefaultCaseStatusNames
		{
			public const string Closed = nameof(Closed);
			public const string Open = nameof(Open);
		}
	}
}

namespace UniversalMigrator.Inject.Dordelio.Agents
{
	internal static class MatterParticipatingContactRoles
	{
		public const string Client = nameof(Client);
	}

	internal static class ProductCategoriesResults
	{
		public const string Primary = nameof(Primary);
		public const string Secondary = nameof(Secondary);
	}

	internal static class TaskEntryJsonStatuses
	{
		public const string Completed = nameof(Completed);
		public const string NotStarted = nameof(NotStarted);
	}

	internal static class UserRoles
	{
		public const string User = nameof(User);
	}
}

using UniversalMigrator.Common.FenviRex.Agents;
using UniversalMigrator.Inject.FenviRex.Agents;

namespace UniversalMigrator.Inject.FenviRex;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they load.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ApiClientAuthenticationAgent)] = "API Client",
		[typeof(RefreshTokenAuthenticationAgent)] = "Refresh Token",
		[typeof(UserAuthenticationAgent)] = "User Credentials",
		[typeof(BrowserAuthenticationAgent)] = "Browser Sign-In",
		[typeof(ApiClientInfoAgent)] = "API client",
		[typeof(ActivityTimeEntryAgent)] = "Time Entries (Unbilled)",
		[typeof(ActivityExpenseEntryAgent)] = "Expense Entries (Unbilled)",
		[typeof(ActivityFeeEntryAgent)] = "Fee Entries (Unbilled)",
		[typeof(TaskEntryAssignedToUserAgent)] = "Task Assignees",
	};
}

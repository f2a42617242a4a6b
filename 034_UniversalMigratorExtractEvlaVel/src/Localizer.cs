using UniversalMigrator.Extract.EvlaVel.Agents;

namespace UniversalMigrator.Extract.EvlaVel;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ActivityAgent_TimeDayBook)] = "Day Book Activities",
		[typeof(ActivityAgent_TimeEntry)] = "Time Entries",
		[typeof(DiaryAgent)] = "Diary Entries",
		[typeof(ClientContactAgent)] = "Clients",
		[typeof(ClientEmployeeContactAgent)] = "Client Employees",
		[typeof(MatterParticipatingContactAgent)] = "Matter Participants",
		[typeof(MatterParticipatingChildContactAgent)] = "Matter Participant Employees",
		[typeof(MatterParticipatingContactLinkAgent)] = "Matter Participant Roles",
	};
}

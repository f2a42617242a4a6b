using UniversalMigrator.Common.Lawcus.Agents;
using UniversalMigrator.Extract.Lawcus.Agents;

namespace UniversalMigrator.Extract.Lawcus;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the sign-in agents and of the agents whose name alone does not say what
	/// they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(UserAuthenticationAgent)] = "User Account",
		[typeof(GetValidApiClientAgent)] = "API client",
		[typeof(LeadSourceAgent)] = "Lead Sources",
		[typeof(ActivityTemplateAgent)] = "Activity Categories",
		[typeof(CommentAgent)] = "Matter Comments",
	};
}

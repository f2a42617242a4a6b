using UniversalMigrator.Extract.CaseAdvantage.Agents;

namespace UniversalMigrator.Extract.CaseAdvantage;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ContactAgent_Misc)] = "Misc Contacts",
		[typeof(TaskEntryAgent_Subpoena_MedicalProvider)] = "Subpoenas",
	};
}

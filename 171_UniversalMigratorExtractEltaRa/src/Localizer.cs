using UniversalMigrator.Extract.EltaRa.Agents;

namespace UniversalMigrator.Extract.EltaRa;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ContactOutcomeNoteAgent)] = "Contact Outcomes",
		[typeof(MatterActionNoteAgent)] = "Matter Actions",
	};
}

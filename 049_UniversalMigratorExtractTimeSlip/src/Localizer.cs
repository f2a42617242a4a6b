using UniversalMigrator.Extract.TimeSlips.Agents;

namespace UniversalMigrator.Extract.TimeSlips;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(ContactAgent_ClientMatter)] = "Clients",
		[typeof(MatterAgent_ClientMatter)] = "Matters",
		[typeof(ActivityAgent)] = "Slips",
		[typeof(CustomFieldValueAgent_ContactMatter)] = "Client Custom Fields",
		[typeof(CustomFieldValueAgent_User)] = "User Custom Fields",
	};
}

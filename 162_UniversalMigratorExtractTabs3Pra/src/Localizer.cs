using UniversalMigrator.Extract.Tabs3PracticeMaster.Agents;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster;

internal class Localizer : OutputLocalizer
{
	/// <summary>
	/// Display names of the agents whose name alone does not say what they read.
	/// </summary>
	protected override IDictionary<Type, string> CreateFriendlyTypeNames() => new Dictionary<Type, string>
	{
		[typeof(BillToAddressAgent)] = "Bill-To Addresses",
		[typeof(EventEntryAgent)] = "Calendar Entries and Tasks",
	};
}

/*
 * Gathers the user ids that time and expense activities name in Billed_By_User_Ref, as a GetCache
 * over UserJson paired with UserCache_Active. Both caches feed one HashSet, so a user billing both
 * kinds of activity yields one id, and an activity with no ref yields null.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Options;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, Options, Serializable]
[TestReference(typeof(UserCache_Active))]
public partial class UserCache_Archived : GetCache<UserJson, UserCache_Active> {
	[ReferenceDependency(typeof(TimeActivityCache_Active))]
	[Serializable]
	public required TimeActivityCache Cache01 { protected get; init; }

	[ReferenceDependency(typeof(ExpenseActivityCache_Active))]
	[Serializable]
	public required ExpenseActivityCache Cache02 { protected get; init; }

	protected override IEnumerable<string?> GetAllIds()
	{
		var Output = new HashSet<string?>();

		Output.Add(Cache01.Values.Select(x => x.Billed_By_User_Ref?.Id));
		Output.Add(Cache02.Values.Select(x => x.Billed_By_User_Ref?.Id));

		return Output;
	}
}

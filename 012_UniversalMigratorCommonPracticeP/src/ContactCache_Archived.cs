/*
 * Gathers the contact ids that relationships and matter custom field values point to, as a
 * GetCache over ContactJson paired with ContactCache_Active. GetAllIds reads Values from both
 * injected caches at call time, and GetDependencies reports none when Include_Contact_Via_Search
 * is not enabled.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Options;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, Options, Serializable]
[TestReference(typeof(ContactCache_Active))]
public partial class ContactCache_Archived : GetCache<ContactJson, ContactCache_Active> {
	[ReferenceDependency(typeof(RelationshipCache_Active))]
	[Serializable]
	public required RelationshipCache Cache01 { protected get; init; }

	[ReferenceDependency(typeof(MatterCache_Active))]
	[Serializable]
	public required MatterCache Cache02 { protected get; init; }

	[Serializable] public required Include_Contact_Via_Search ShouldSearch { protected get; init; }


	public override IEnumerable<IAsyncInitializer> GetDependencies()
	{
		var Output = base.GetDependencies();

		if (FlagOptions.IsEnabled(ShouldSearch) is false)
			Output = [];

		return Output;
	}

	protected override IEnumerable<string?> GetAllIds()
	{
		var Output = new HashSet<string?>();

		// A relationship with no Contact_Ref projects to null, so refs c1, c1 and none give c1,
		// c1, null, and the set keeps c1 once.
		Output.Add(Cache01.Values.Select(x => x.Contact_Ref?.Id));
		Output.Add(Cache02.Values.SelectMany(x => x.Custom_Field_Values.EmptyIfNull()).Select(x => x.Contact_Ref?.Id));

		return Output;
	}
}

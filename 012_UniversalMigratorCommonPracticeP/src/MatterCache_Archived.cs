/*
 * Gathers the matter ids referenced across eleven record caches, from invoices and payments to
 * calendar and task entries, as a GetCache over MatterJson paired with MatterCache_Active. Each
 * injected cache is typed as the subclass but marked with a ReferenceDependency on its _Active
 * base. GetAllIds projects Matter_Ref?.Id from the Values of every cache into one HashSet, and
 * GetDependencies returns nothing when Include_Matter_Via_Search is not enabled.
 */
using System.Collections.Immutable;
using System.Linq.Expressions;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Options;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, TestReference(ChildOfClassName = nameof(MatterCache))]
public partial class MatterCache_Archived : GetCache<MatterJson, MatterCache_Active> {
	/// <summary>
	/// Required, so every construction must set it; the protected getter keeps it readable only
	/// within this class hierarchy.
	/// </summary>
	[ReferenceDependency(typeof(InvoiceCache_Active))]
	[Serializable]
	public required InvoiceCache Cache01 { protected get; init; }

	[ReferenceDependency(typeof(PaymentCache_Active))]
	[Serializable]
	public required PaymentCache Cache02 { protected get; init; }

	[ReferenceDependency(typeof(TimeActivityCache_Active))]
	[Serializable]
	public required TimeActivityCache Cache03 { protected get; init; }

	[ReferenceDependency(typeof(ExpenseActivityCache_Active))]
	[Serializable]
	public required ExpenseActivityCache Cache04 { protected get; init; }

	[ReferenceDependency(typeof(FeeActivityCache_Active))]
	[Serializable]
	public required FeeActivityCache Cache05 { protected get; init; }

	[ReferenceDependency(typeof(EmailCommunicationCache_Active))]
	[Serializable]
	public required EmailCommunicationCache Cache06 { protected get; init; }

	[ReferenceDependency(typeof(PhoneCommunicationCache_Active))]
	[Serializable]
	public required PhoneCommunicationCache Cache07 { protected get; init; }

	[ReferenceDependency(typeof(NoteCache_Active))]
	[Serializable]
	public required NoteCache Cache08 { protected get; init; }

	[ReferenceDependency(typeof(RelationshipCache_Active))]
	[Serializable]
	public required RelationshipCache Cache09 { protected get; init; }

	[ReferenceDependency(typeof(CalendarEntryCache_Active))]
	[Serializable]
	public required CalendarEntryCache Cache10 { protected get; init; }

	[ReferenceDependency(typeof(TaskEntryCache_Active))]
	[Serializable]
	public required TaskEntryCache Cache11 { protected get; init; }

	/// <summary>
	/// Flag option read only by GetDependencies, where FlagOptions.IsEnabled decides whether the
	/// base dependencies are kept.
	/// </summary>
	[Serializable] public required Include_Matter_Via_Search ShouldSearch { protected get; init; }


	public override IEnumerable<IAsyncInitializer> GetDependencies()
	{
		var Output = base.GetDependencies();

		// When the flag is off, an empty list replaces the base list outright, so no dependency is
		// reported at all.
		if (FlagOptions.IsEnabled(ShouldSearch) is false)
			Output = [];

		return Output;
	}

	protected override IEnumerable<string?> GetAllIds()
	{
		// The HashSet merges ids: an invoice and a payment both pointing at matter m1 leave m1 in
		// it once.
		var Output = new HashSet<string?>();

		Output.Add(Cache01.Values.Select(x => x.Matter_Ref?.Id));
		Output.Add(Cache02.Values.Select(x => x.Matter_Ref?.Id));
		Output.Add(Cache03.Values.Select(x => x.Matter_Ref?.Id));
		Output.Add(Cache04.Values.Select(x => x.Matter_Ref?.Id));
		Output.Add(Cache05.Values.Select(x => x.Matter_Ref?.Id));
		Output.Add(Cache06.Values.Select(x => x.Matter_Ref?.Id));
		Output.Add(Cache07.Values.Select(x => x.Matter_Ref?.Id));
		Output.Add(Cache08.Values.Select(x => x.Matter_Ref?.Id));
		Output.Add(Cache09.Values.Select(x => x.Matter_Ref?.Id));
		Output.Add(Cache10.Values.Select(x => x.Matter_Ref?.Id));
		// A record without a Matter_Ref contributes a null id through the ?. projection, as in
		// every line above.
		Output.Add(Cache11.Values.Select(x => x.Matter_Ref?.Id));

		return Output;
	}
}

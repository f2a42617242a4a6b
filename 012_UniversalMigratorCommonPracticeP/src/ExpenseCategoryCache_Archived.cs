/*
 * Gathers the expense category ids that expense activities point to, as a GetCache over
 * ExpenseCategoryJson paired with ExpenseCategoryCache_Active; the one injected cache is read at
 * call time.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.Data;
using UniversalMigrator.Data.Options;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, Options, Serializable]
[TestReference(typeof(ExpenseCategoryCache_Active))]
public partial class ExpenseCategoryCache_Archived : GetCache<ExpenseCategoryJson, ExpenseCategoryCache_Active> {
	[ReferenceDependency(typeof(ExpenseActivityCache_Active))]
	[Serializable]
	public required ExpenseActivityCache Cache01 { protected get; init; }

	protected override IEnumerable<string?> GetAllIds()
	{
		var Output = new HashSet<string?>();

		// An activity with no Expense_Category_Ref yields a null id here rather than being skipped
		// by the projection.
		Output.Add(Cache01.Values.Select(x => x.Expense_Category_Ref?.Id));

		return Output;
	}
}

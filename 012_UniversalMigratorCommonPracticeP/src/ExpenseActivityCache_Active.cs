/*
 * Binds ListCache to ExpenseActivityJson; three _Archived caches read Matter, User or
 * Expense_Category refs from its ExpenseActivityCache subclass.
 */
using System.Buffers;

using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.PracticePanther;
using UniversalMigrator.TestAttributes;

namespace UniversalMigrator.Common.PracticePanther.Agents;

[ReferencableClass, TestReference(ChildOfClassName = nameof(ExpenseActivityCache))]
public class ExpenseActivityCache_Active : ListCache<ExpenseActivityJson> {
}

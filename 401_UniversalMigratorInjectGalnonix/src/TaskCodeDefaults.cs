using UniversalMigrator.Common.Galnonix.Agents;
using UniversalMigrator.Connectivity.Galnonix;

namespace UniversalMigrator.Inject.Galnonix;

/// <summary>
/// The task code an entry without a template of its own is booked to when it is billed: the first
/// listed code billed as fees; null when the firm has none.
/// </summary>
internal class TaskCodeApiCache_Billable : AsyncValue<TaskCodeJson>.FirstOrDefault<TaskCodeApiCache>
{
	protected override IAsyncEnumerable<TaskCodeJson> Where(IAsyncEnumerable<TaskCodeJson> Input)
		=> Input.Where(x => Keys.Billable_TRUE.AsText().Equals(x.BillUsage));
}

/// <summary>
/// The task code an entry without a template of its own is booked to when it is not billed: the
/// first listed code not billed as fees; null when the firm has none.
/// </summary>
internal class TaskCodeApiCache_NonBillable : AsyncValue<TaskCodeJson>.FirstOrDefault<TaskCodeApiCache>
{
	protected override IAsyncEnumerable<TaskCodeJson> Where(IAsyncEnumerable<TaskCodeJson> Input)
		=> Input.Where(x => !Keys.Billable_TRUE.AsText().Equals(x.BillUsage));
}

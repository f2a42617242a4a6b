/*
 * Emits one calendar entry category packet per category while its include flag is enabled. The
 * items are read from the category cache rather than from a query.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Disassemble.Chunks;
using UniversalMigrator.Extract.Tabs3PracticeMaster.Caching;
using UniversalMigrator.Extract.Tabs3PracticeMaster.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Tabs3PracticeMaster.Agents;

/// <summary>
/// This agent is responsible for migrating the calendar entry categories from Tabs3.
/// </summary>
internal class CalendarEntryCategoryAgent
	: Agent<CalendarEntryCategory, Include_Any>
{
	public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }
	public required CalendarEntryCategoryCache Cache { protected get; init; }
	#region ConvertItemAsync
	protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntryCategory Input, QueryExtractorInputContext InputContext)
	{
		// The source Id becomes the packet Id unchanged, with no aggregation, so the packet keeps
		// the legacy key.
		var PartitionKey = $"{Input.Id}";
		if (FlagOptions.IsEnabled(Include_CalendarEntryCategory))
		{
			// Create Frame
			var NewCalendarEntryCategory = new Frame<CalendarEntryCategoryPacket>
			{
				Original =
				{
					Id = PartitionKey,
					ReferenceCode = Input.ReferenceCode,
					Subject = Input.Subject,
				},
			}.Create();
			yield return NewCalendarEntryCategory;
		}
	}
	#endregion
	/// <summary>
	/// Overrides the item source so that conversion iterates the cache itself, which therefore has
	/// to be an async sequence of categories.
	/// </summary>
	protected override IAsyncEnumerable<CalendarEntryCategory> GetItemsAsync(CancellationToken Token)
		=> Cache;
}

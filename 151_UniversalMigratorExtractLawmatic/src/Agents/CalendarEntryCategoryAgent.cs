/*
 * Turns each cached event type into at most one calendar-category frame, with its name as the
 * subject and the serialized input plus a view link as source data.
 */
#nullable enable

using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Lawmatics.Agents;
using UniversalMigrator.Connectivity.Lawmatics;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.Lawmatics.Agents;

internal class CalendarEntryCategoryAgent : Agent<EventTypeJson, Include_Any>
{
	public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

	public required EventTypeApiCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(EventTypeJson Input, QueryExtractorInputContext InputContext)
	{
		string Id = GetId(Input);

		if (FlagOptions.IsEnabled(Include_CalendarEntryCategory))
			yield return new Frame<CalendarEntryCategoryPacket>
			{
				Original =
				{
					Id = Id,
					Subject = Input.Attributes?.Name ?? throw new MigratorException(Properties.Resources.InvalidFormat),
				},

				Source =
				{
					Content = Serialize(Input),
					View_Url = GetViewUri(Input)
				}
			}.
			WithMeta(Input).
			Create();
	}

	/// <summary>
	/// Items are the cache's SafeValues wrapped as an async sequence; the token goes unused.
	/// </summary>
	protected override IAsyncEnumerable<EventTypeJson> GetItemsAsync(CancellationToken Token)
		=> Cache.SafeValues.ToAsyncEnumerable();
}

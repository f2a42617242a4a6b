/*
 * Emits one calendar-entry-category packet for each cached diary category while the
 * calendar-entry-category option is enabled, and nothing when it is disabled.
 */
using System.Collections.Generic;
using System.Threading;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.PcLaw2021.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.PcLaw2021.Agents;

internal class CalendarEntryCategoryAgent : Agent<DiaryCategory, Include_Any>
{
	public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

	public required DiaryCategoryCache Cache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(DiaryCategory Input, QueryExtractorInputContext InputContext)
	{
		if (Include_CalendarEntryCategory.IsEnabled())
		{
			Frame<CalendarEntryCategoryPacket> Output = new();
			Output.Original.Status = GetPacketStatus(Input.Status);
			Output.Original.Id = $"{Input.Id}";
			Output.Original.ReferenceCode = Input.ReferenceCode;
			Output.Original.Subject = Input.Subject;
			// Subject is copied into Description as well, so both fields carry the same text.
			Output.Original.Description = Input.Subject;

			yield return Output.Create();
		}
	}

	/// <summary>
	/// Categories are read from the injected diary-category cache.
	/// </summary>
	protected override IAsyncEnumerable<DiaryCategory> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}

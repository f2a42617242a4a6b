/*
 * Turns each cached matter's critical dates into calendar-entry packets and matching
 * related-matter packets. For every item that GetItemsAsync reads from the cache, ConvertItemAsync
 * walks the matter's critical dates and builds one shared Id per date. It then yields a calendar
 * entry and/or a link back to the matter, depending on which includes are enabled. Nothing is
 * yielded while no default API client is set.
 */
using System.Runtime.CompilerServices;
using System.Text.Json;
using Microsoft.Playwright;
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.CalendarManagement;
using UniversalMigrator.Connectivity.LeapDesktop.Soap.Data.SubscribeMatter;
using UniversalMigrator.Extract.LeapDesktop.Agents.Lookups;
using UniversalMigrator.Extract.LeapDesktop.Playwright;
using UniversalMigrator.Extract.LeapDesktop.Playwright.Formatting;
using UniversalMigrator.Reporting;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.LeapDesktop.Agents;

#pragma warning disable CA1069

internal class CalendarEntryAgent_CriticalDates
	: Agent<Sync, Include_Any>
{
	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
	public required FirmUserCache Users { protected get; init; }
	public required MatterPackageCacheQuery Cache { protected get; init; }
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Sync Input, QueryExtractorInputContext InputContext)
	{
		if (ApiClients.DefaultClient is null)
		{
			yield break;
		}

		// Critical dates with a blank value are dropped before DistinctBy, which keeps only the
		// first date for each CriticalDateId, so a repeated id produces one set of packets.
		foreach (CriticalDate d in (Input.Matter?.CriticalDates?.CriticalDate).EmptyIfNull()
			.Where(x => x.Value.IsNotBlank())
			.DistinctBy(x => x.CriticalDateId)
			.ToList())
		{
			// A missing matter id or critical date id throws here instead of skipping the date;
			// the same Id keys both packets below so the link points at its entry.
			string? Id = Frame.AggregateId(
				Input.MatterId ?? throw new NullReferenceException(),
				d.CriticalDateId ?? throw new NullReferenceException());

			long? DisplayOrder = d.Order.Parse().AsLong()
				.TryGetValue();

			if (Include_CalendarEntry.IsEnabled())
			{
				Frame<CalendarEntryPacket>? Packet2 = new Frame<CalendarEntryPacket>()
				{
					Original =
					{
						Id = Id,
						DisplayOrder = DisplayOrder,
						Subject = d.DisplayName ?? throw new NullReferenceException(),
						Description = new[] {
							d.Status,
							d.ConfirmStatus,
						}
							.WhereIsNotBlank()
							.JoinSeparator(1)
							.FromText(),
						Date =
						{
							From = d.Value.Parse()
								.AsDateTimeOffset()
								.GetValue()
						},
					},
					Source =
					{
						Content = Serialize(d),
					},
				}
					.Create();
				yield return Packet2!;
			}

			if (Include_CalendarEntryRelatedMatter.IsEnabled())
			{
				Frame<CalendarEntryRelatedEntityPacket>? Packet2 = new Frame<CalendarEntryRelatedEntityPacket>()
				{
					Original =
					{
						Id = Id,
						CalendarEntry =
						{
							Id = Id,
						},
						RelatedTo = PolymorphicIds.From(
							Input.MatterId ?? throw new NullReferenceException(),
							MigrationDbContextTables.MatterPacket),
					},
				}
					.CreateIfValid();
				yield return Packet2!;
			}
		}
	}
	/// <summary>
	/// The cache query is handed over directly as the stream of Sync items to convert.
	/// </summary>
	protected override IAsyncEnumerable<Sync> GetItemsAsync(CancellationToken Token) => Cache;
}

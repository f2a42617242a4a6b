/*
 * Converts one MireLia time entry into a single time-activity packet when the time-activity
 * include is on, and into nothing otherwise. The matter id becomes the packet's parent. The staff
 * member and audit users are resolved from their codes through the user cache. Every timestamp is
 * moved into the target time zone.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.MireLia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.MireLia.Agents;

/// <summary>
/// Turns one time entry into a time activity of its matter, by its staff member and under the
/// template of its category.
/// </summary>
internal class ActivityTimeAgent : Agent<ActivityTime, Include_Any>
{
	public required Include_TimeActivity Include_TimeActivity { protected get; init; }
	public required UserCache_ByReferenceCode UserCache { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityTime Input, QueryExtractorInputContext InputContext)
	{
		// With the include off, the iterator ends without yielding, so the entry produces no
		// packet at all.
		if (Include_TimeActivity.IsEnabled())
			yield return Make<TimeActivityPacket>(Original =>
			{
				Original.Id = $"{Input.Id}";
				// The numeric matter id is turned into text and tagged with the matter table, so
				// the parent points at the matter packet that has the same id.
				Original.Parent = PolymorphicIds.From($"{Input.Matter_Id}", MigrationDbContextTables.MatterPacket);
				Original.User.Id = GetUserId_ByReferenceCode(Input.Staff, UserCache);
				Original.TimeActivityTemplate.Id = Input.Category;
				Original.Description = Input.Description;
				Original.IsBillable = Input.IsBillable;
				// Duration is held in hours; for example, 1.5 becomes a span of one hour and
				// thirty minutes.
				Original.Duration = TimeSpan.FromHours(Input.Duration);
				Original.HourlyRate = Input.HourlyRate;
				Original.Total.Override = Input.TotalOverride;
				Original.Date = Input.Date.WithTimeZone(TargetTimeZone.Value);
				Original.Created.At = Input.Created_At.WithTimeZone(TargetTimeZone.Value);
				// The creator and the last updater are looked up by code in the same cache as the
				// staff member and wrapped as user ids.
				Original.Created.By = PolymorphicIds.FromUser(GetUserId_ByReferenceCode(Input.Created_By, UserCache));
				Original.Updated.At = Input.Update_At.WithTimeZone(TargetTimeZone.Value);
				Original.Updated.By = PolymorphicIds.FromUser(GetUserId_ByReferenceCode(Input.Updated_By, UserCache));
			});
	}
}

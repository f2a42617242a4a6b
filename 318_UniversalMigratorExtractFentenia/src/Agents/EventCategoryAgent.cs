/*
 * Converts one legacy event category into at most two packets: a calendar entry category and a
 * task entry category, each made only when its include option is enabled. Both packets get the
 * same id, display order, subject and timestamps. The subject comes from the non-blank subjects in
 * the lexicon cache for the category's id, and the timestamps are converted from UTC into the
 * target time zone.
 */
using System;
using System.Collections.Generic;
using System.Linq;

using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Fentenia.Legacy;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.Fentenia.Agents
{
	internal class EventCategoryAgent
		:
		Agent<EventCategory, Include_Any>
	{
		public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }
		public required Include_TaskEntryCategory Include_TaskEntryCategory { protected get; init; }
		public required EventCategoryLexiconCache Lexicons { protected get; init; }



		protected override async IAsyncEnumerable<Object> ConvertItemAsync(EventCategory Input, QueryExtractorInputContext InputContext)
		{
			// create
			String Id = $"{Input.Id}";

			// Each option is checked separately, so enabling both yields two packets for one
			// input, and enabling neither yields nothing.
			if (this.Include_CalendarEntryCategory.IsEnabled())
			{
				String? Subject = this.Lexicons.ByIds[Input.Id].Select(x => x.Subject).WhereIsNotBlank().Coalesce();

				Frame<CalendarEntryCategoryPacket> LegacyCalendarEntryCategory = new();
				LegacyCalendarEntryCategory.Original.Id = Id;
				LegacyCalendarEntryCategory.Original.DisplayOrder = Input.Position;
				LegacyCalendarEntryCategory.Original.Subject = Subject;
				LegacyCalendarEntryCategory.Original.Created.At = Input.Created_At_Utc.FromUtcToTimeZone(this.TargetTimeZone.Value);
				LegacyCalendarEntryCategory.Original.Updated.At = Input.Updated_At_Utc.FromUtcToTimeZone(this.TargetTimeZone.Value);
				// Yielding hands this packet to the caller before the task option is checked.
				yield return LegacyCalendarEntryCategory.Create();
			}

			if (this.Include_TaskEntryCategory.IsEnabled())
			{
				String? Subject = this.Lexicons.ByIds[Input.Id].Select(x => x.Subject).WhereIsNotBlank().Coalesce();

				Frame<TaskEntryCategoryPacket> LegacyTaskEntryCategory = new();
				LegacyTaskEntryCategory.Original.Id = Id;
				LegacyTaskEntryCategory.Original.DisplayOrder = Input.Position;
				LegacyTaskEntryCategory.Original.Subject = Subject;
				LegacyTaskEntryCategory.Original.Created.At = Input.Created_At_Utc.FromUtcToTimeZone(this.TargetTimeZone.Value);
				LegacyTaskEntryCategory.Original.Updated.At = Input.Updated_At_Utc.FromUtcToTimeZone(this.TargetTimeZone.Value);
				yield return LegacyTaskEntryCategory.Create();
			}
		}
	}
}

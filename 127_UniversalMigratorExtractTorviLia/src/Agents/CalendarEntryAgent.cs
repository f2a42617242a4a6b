/*
 * Turns one CalendarEntry record into up to three frames, each emitted only when its own include
 * flag is enabled: the entry packet itself, a link from the entry to its matter, and a link to the
 * participating user. All three frames carry the same entry id, so downstream rows can be joined
 * on it.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.TorviLia.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.TorviLia.Agents
{
	internal class CalendarEntryAgent : Agent<CalendarEntry, Include_Any>
	{
		public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }

		public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }

		public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

		protected override async IAsyncEnumerable<object> ConvertItemAsync(CalendarEntry Input, QueryExtractorInputContext InputContext)
		{
			// The id is resolved once, before any frame is built, so that every frame yielded for
			// this input points at the same entry even when the source has no id and a Nanoid is
			// generated.
			string idCalendarEntry = Input.Id ?? NanoidDotNet.Nanoid.Generate();
			
			var _ = MigrationDbContextTables.CalendarEntryPacket;
			// All-day entries get the AllDay kind and every other entry gets Normal.
			string kind = Input.IsAllDay ? CalendarEntryPacketKind.AllDay : CalendarEntryPacketKind.Normal;
			if (FlagOptions.IsEnabled(Include_CalendarEntry, false))
			{
				var CalendarEntryFrame = new Frame<CalendarEntryPacket>
				{
					Original =
					{
						Id = idCalendarEntry,
						Kind = kind,
						Date =
						{
							From = Input.Date_From_1
						}
					},
				}.CreateIfValid();
				yield return CalendarEntryFrame;
			}
			if (FlagOptions.IsEnabled(Include_CalendarEntryRelatedMatter, false))
			{
				var idMatter = GetMatterId(Input.MatterId);
				var onMatter = MigrationDbContextTables.MatterPacket;
				var CalendarEntryMatterFrame = new Frame<CalendarEntryRelatedEntityPacket>
				{
					Original =
					{
						Id = idCalendarEntry,
						CalendarEntry = { Id = idCalendarEntry },
						RelatedTo = PolymorphicIds.From(idMatter, onMatter),
					},
				}.CreateIfValid();
				yield return CalendarEntryMatterFrame;
			}
			if (FlagOptions.IsEnabled(Include_CalendarEntryParticipatingUser, false))
			{
				string? idUser = GetUserIdByUsername(Input.UserName);
				var CalendarEntryParticipatingUserTargetTarget = MigrationDbContextTables.UserPacket;
				var CalendarEntryParticipatingUserFrame = new Frame<CalendarEntryParticipatingEntityPacket>
				{
					Original =
					{
						Id = idCalendarEntry,
						CalendarEntry = { Id = idCalendarEntry },
						Participant =
						{
							Type = CalendarEntryParticipatingUserTargetTarget,
							Id = idUser ?? NanoidDotNet.Nanoid.Generate(),
						},
					},
				}.CreateIfValid();
				yield return CalendarEntryParticipatingUserFrame;
			}
		}
	}
}

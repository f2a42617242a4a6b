/*
 * Turns each legacy calendar entry into up to three kinds of migration packets, each gated by its
 * own include setting: the entry itself, its link to a matter, and one participant link per known
 * user. The participant step reads two injected caches, participants grouped by calendar entry id
 * and users keyed by login. Every packet is keyed off the same source id derived from the entry
 * id, which ties the link packets back to the entry packet.
 */
using Framework.Documents.Formats;
using System;
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.LawBase.Legacy;
using UniversalMigrator.Storage;

using graft_original_type = UniversalMigrator.Extract.LawBase.Legacy.Calendar_CalendarEntry;

namespace UniversalMigrator.Extract.LawBase.Agents;

internal class Calendar_CalendarEntryAgent :
	Agent<graft_original_type, Include_Any>
{

	#region configuration

	public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }

	public required TicklerNames_CalendarEntryParticipantCache Participants { protected get; init; }
	public required UserProfile_UserCache Users { protected get; init; }

	#endregion

	/// <summary>
	/// Packets come out in a fixed order: entry, matter link, then participants. A disabled setting
	/// drops only its own packets.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(graft_original_type Input, QueryExtractorInputContext InputContext)
	{
		string entityId = CalendarEntrySourceId(Input.Id);

		if (Include_CalendarEntry.IsEnabled())
		{
			var rtfFormatConverter = StringFormatConverters.RtfToTxt;

			// Start and end are both shifted into the configured target time zone, and the memo is
			// read as RTF for the description.
			Frame<CalendarEntryPacket> entity = new()
			{
				Original = new CalendarEntryPacket
				{
					Id = entityId,
					Subject = Input.What,
					Description = TextMember.FromRtf(Input.MemoRtf),
					Location = Input.Location,
					Date = new()
					{
						From = Input.DueDate.WithTimeZone(TargetTimeZone.Value),
						Till = Input.EndDate.WithTimeZone(TargetTimeZone.Value),
					},
					IsPrivate = Input.IsPrivate,
				},
			};

			yield return entity.Create();
		}

		if (Include_CalendarEntryRelatedMatter.IsEnabled())
		{
			string matterEntityId = MatterSourceId(Input.MatterId);
			string matterEntityType = MigrationDbContextTables.MatterPacket;

			Frame<CalendarEntryRelatedEntityPacket> entity = new()
			{
				Original = new()
				{
					Id = entityId,
					CalendarEntry =
					{
						Id = entityId,
					},
					RelatedTo = PolymorphicIds.From(matterEntityId, matterEntityType),
				},
			};

			// This packet goes through the validity-checked create, unlike the entry and
			// participant packets.
			yield return entity.CreateIfValid();
		}

		if (Include_CalendarEntryParticipatingUser.IsEnabled())
		{
			foreach (var participant in Participants.ByCalendarEntryId[Input.Id])
			{
				UserProfile_User? user = Users.ByLogin.TryGetValue(participant.Login);
				// Participants whose login matches no cached user are skipped rather than linked.
				if (user is null) continue;

				// The id joins the entry id with the user's login, giving one participation packet
				// per user per entry.
				Frame<CalendarEntryParticipatingEntityPacket> entity = new()
				{
					Original = new()
					{
						Id = Frame.AggregateId(entityId, user.Login),
						CalendarEntry =
						{
							Id = entityId,
						},
						Participant =
						{
						    Type = MigrationDbContextTables.UserPacket,
						    Id = UserProfileSourceId(user.Id),
						}
					},
				};

				yield return entity.Create();
			}
		}
	}
}

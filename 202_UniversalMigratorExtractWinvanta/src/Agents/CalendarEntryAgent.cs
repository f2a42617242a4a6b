/*
 * Turns one legacy calendar entry into a stream of packet frames: the entry itself, a contact
 * participant link, one user participant link per distinct related user name, a matter link and a
 * category link. The category, matter and contact ids are looked up first in the injected caches,
 * so every later frame reuses them. Each kind of frame is produced only when its own include flag
 * is enabled. All link frames are keyed off the entry's id text, and each builds its own id from
 * that id, the target table and the target key.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Xml.ApplicationExtensions;
using System.Xml.Schema;
using System.Xml.XDocumentExtensions;
using System.Xml.XmlDocumentExtensions;
using System.Xml.XPath;
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.Winvantage.Legacy;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Models;
using static UniversalMigrator.Agents.FlagOptions;
namespace UniversalMigrator.Extract.Winvantage.Agents;

internal class CalendarEntryAgent : Agent<
	Legacy.CalendarEntry,
	Include_Any>
{
	/// <summary>
	/// Like every include flag and cache below, this is required and init-only, so it must be set
	/// when the agent is built, and only the agent or a subclass can read it back.
	/// </summary>
	public required Include_CalendarEntry Include_CalendarEntry
	{
		protected get;
		init;
	}
	public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact
	{
		protected get;
		init;
	}
	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser
	{
		protected get;
		init;
	}
	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter
	{
		protected get;
		init;
	}
	public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry
	{
		protected get;
		init;
	}

	/// <summary>
	/// These caches feed the lookup helpers in ConvertItemAsync, turning legacy reference codes,
	/// user names and contact ids into target ids.
	/// </summary>
	public required Legacy.CalendarCategoryCache_ByReferenceCode CategoryCache
	{
		protected get;
		init;
	}
	public required Legacy.UserCache_ByUserName UsreCache
	{
		protected get;
		init;
	}
	public required Legacy.MatterCache_ByReferenceCode MatterCache
	{
		protected get;
		init;
	}
	public required Legacy.ContactIdLookUpCache_ByContactId ContactCache
	{
		protected get;
		init;
	}

	protected override async IAsyncEnumerable<object> ConvertItemAsync(Legacy.CalendarEntry Input, QueryExtractorInputContext InputContext)
	{
		// The entry id as text, for example Id 42 gives "42"; every frame for this entry uses it
		// as its key.
		var calendarEntryPacketId = $"{Input.Id}";

		// These stay null when the matching input field is null or empty, but the contact and
		// matter link frames are still built, with a null target id.
		string? contactId = null;
		string? matterId = null;
		// The category lookup runs whether or not the category reference code is filled in.
		var calendarCategoryId = GetCalendarCategoryByReferenceCode(Input.CalendarEntryCategory_ReferenceCode, CategoryCache);
		if (Input.Matter_Id.IsNotNullOrEmpty())
		{
			matterId = GetMatterIdByReferenceCode(Input.Matter_Id, MatterCache);
		}
		if (Input.Client_Id.IsNotNullOrEmpty())
		{
			// Client_Id is looked up as a contact of the client name type.
			contactId = GetContactIdByContactId(NameTypes.Client, Input.Client_Id, ContactCache);
		}

		if (Include_CalendarEntry.IsEnabled(false))
		{
			yield return new Frame<CalendarEntryPacket>
			{
				Original = new()
				{
					Id = calendarEntryPacketId,
					Subject = Input.Subject,
					Description = TextMember.FromText(Input.Description),
					Location = Input.Location,
					Date = new()
					{
						From = Input.Date_From,
						Till = Input.Date_Till,
					},
					Created = new()
					{
						At = Input.Created_At,
					},
				},
			}.CreateIfValid();
		}

		if (Include_CalendarEntryParticipatingContact.IsEnabled(false))
		{
			yield return new Frame<CalendarEntryParticipatingEntityPacket>
			{
				Original = new()
				{
					Id = Frame.AggregateId(
						calendarEntryPacketId,
						MigrationDbContextTables.ContactPacket,
						contactId),
					CalendarEntry =
					{
						Id = calendarEntryPacketId,
					},
					Participant =
					{
						Type = MigrationDbContextTables.ContactPacket,
						Id = contactId,
					},
				},
			}.CreateIfValid();
		}

		if (Include_CalendarEntryParticipatingUser.IsEnabled(false))
		{
			// Up to thirteen related user names are gathered, with empty ones dropped and repeats
			// removed, so "AB", "", "AB", "CD" gives two frames, one for "AB" and one for "CD".
			var relatedUserNames = new[]
			{
				Input.Related_User_01 ,
				Input.Related_User_02 ,
				Input.Related_User_03 ,
				Input.Related_User_04 ,
				Input.Related_User_05 ,
				Input.Related_User_06 ,
				Input.Related_User_07 ,
				Input.Related_User_08 ,
				Input.Related_User_09 ,
				Input.Related_User_10 ,
				Input.Related_User_11 ,
				Input.Related_User_12 ,
				Input.Related_User_13 ,
			}.WhereIsNotNullOrEmpty().Distinct().ToList();
			foreach (var relatedUserName in relatedUserNames)
			{
				// The frame id is built from the raw user name, while the participant id is the id
				// resolved through UsreCache and ContactCache.
				yield return new Frame<CalendarEntryParticipatingEntityPacket>
				{
					Original = new()
					{
						Id = Frame.AggregateId(
							calendarEntryPacketId,
							MigrationDbContextTables.UserPacket,
							relatedUserName),
						CalendarEntry =
						{
							Id = calendarEntryPacketId,
						},
						Participant =
						{
							Type = MigrationDbContextTables.UserPacket,
							Id = GetUserIdByUserName(relatedUserName, UsreCache, ContactCache),
						},
					},
				}.CreateIfValid();
			}
		}

		if (Include_CalendarEntryRelatedMatter.IsEnabled(false))
		{
			// RelatedTo holds the matter id as a polymorphic reference tagged with the matter
			// packet table.
			yield return new Frame<CalendarEntryRelatedEntityPacket>
			{
				Original = new()
				{
					Id = Frame.AggregateId(
						calendarEntryPacketId,
						MigrationDbContextTables.MatterPacket,
						matterId),
					CalendarEntry =
					{
						Id = calendarEntryPacketId,
					},
					RelatedTo = PolymorphicIds.From(matterId, MigrationDbContextTables.MatterPacket),
				},
			}.CreateIfValid();
		}

		if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled(false))
		{
			// The entry is stored as a participant of its category, and the frame id combines the
			// entry id, the calendar entry table and the category reference code, not the resolved
			// category id.
			yield return new Frame<CalendarEntryCategoryParticipatingEntityPacket>
			{
				Original = new()
				{
					Id = Frame.AggregateId(
						calendarEntryPacketId,
						MigrationDbContextTables.CalendarEntryPacket,
						Input.CalendarEntryCategory_ReferenceCode),
					CalendarEntryCategory =
					{
						Id = calendarCategoryId,
					},
					Participant =
					{
						Type = MigrationDbContextTables.CalendarEntryPacket,
						Id = calendarEntryPacketId,
					},
				},
			}.CreateIfValid();
		}
	}
}

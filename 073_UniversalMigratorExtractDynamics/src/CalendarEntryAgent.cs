/*
 * Turns one appointment into migration packets. It emits a calendar entry packet if that include
 * is enabled, then looks up the appointment's activity parties by its id. Each party yields a
 * participating-entity packet if its table type is included as a contact or user child. Failing
 * that, it yields an email-address packet if that type is included, and otherwise nothing. The
 * required include and cache properties are set once at init and then read here.
 */
using System.Collections.Generic;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Dynamics.Caching;
using UniversalMigrator.Connectivity.Dynamics;
using UniversalMigrator.Extract.DynamicsBase;
using UniversalMigrator.Storage;


namespace UniversalMigrator.Extract.Dynamics.Agents;


internal class CalendarEntryAgent
	: Agent<AppointmentJson, Include_Any>
{
	public required Include_CalendarEntry Include_CalendarEntry
	{
		[CalledOnce]

		protected get;


		[CalledOnce]

		init;
	}

	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser
	{
		[CalledOnce]

		protected get;


		[CalledOnce]

		init;
	}

	public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact
	{
		[CalledOnce]

		protected get;


		[CalledOnce]

		init;
	}

	public required Include_CalendarEntryParticipatingEmailAddress Include_CalendarEntryParticipatingEmailAddress
	{
		[CalledOnce]

		protected get;


		[CalledOnce]

		init;
	}

	public required ActivityPartyCache_ByActivity Parties
	{
		[CalledOnce]

		protected get;


		[CalledOnce]

		init;
	}

	public required EntityDefinitionCache Definitions
	{
		[CalledOnce]

		protected get;


		[CalledOnce]

		init;
	}


	protected override async IAsyncEnumerable<object?> ConvertItemAsync (AppointmentJson Input, QueryExtractorInputContext InputContext)
	{
		// The appointment id keys both the entry packet and the party lookup, so an appointment
		// without an id aborts before anything is emitted.
		var activityId = Input.Id ?? throw Call.Context();

		if (Include_CalendarEntry.IsEnabled (false))
		{
			var cache = new Frame<CalendarEntryPacket>
			{
				Original =
				{
					Id = activityId,
					Subject = Input.Subject.Coalesce(),
					Description = TextMember.FromHtmlOrText(Input.Description),
					Location = new[] { Input.Location, Input.Location_Url }.WhereIsNotBlank().Coalesce(),
					Date =
					{
						From	= Input.ScheduledStart,
						Till	= Input.ScheduledEnd,
					},
				},
				Source =
				{
					Content		= Serialize (Input),
					View_Url	= GetViewUrl (Input),
				},
			};


			yield return cache.WithMeta (Input).Create ();
		}


		// Parties are read from the cache by appointment id even when the calendar entry include
		// is disabled.
		var participants = Parties.ByIds [activityId];

		foreach (var party in participants)
		{
			// Id and address are required on every party; a party missing either of them aborts
			// the whole appointment. The party id is only required for contact and user attendees.
			var participantId		= party.Id						?? throw Call.Context();
			var participantAddress	= party.Party_Address			?? throw Call.Context();
			var participantOfficialId = party.Party_Id;
			// A party type that maps to no table leaves a blank type, handled just below.
			var participantType		= GetTableType (party.Party_Type);

			// The address was null-checked above but can still be blank; only a non-blank address
			// turns an unmapped party into an email-address participant.
			if (participantType.IsBlank()
					&& participantAddress.IsNotBlank())
			{
				participantType = MigrationDbContextTables.CalendarEntryParticipatingEmailAddressPacket;
			}


			// Serialized once so either packet branch can reuse it.
			var participantContent = Serialize (party);


			// Contact and user attendees share one packet type, and this check runs first, so a
			// type matched here never reaches the email-address branch.
			if (Include_CalendarEntryParticipatingContact.Includes_Child (participantType)
					|| Include_CalendarEntryParticipatingUser.Includes_Child (participantType))
			{
				var cache = new Frame<CalendarEntryParticipatingEntityPacket>
				{
					Original =
					{
						Id				= participantId,
						CalendarEntry	= { Id = activityId },
						Participant		=
						{
							Type	= participantType,
							Id		= participantOfficialId ?? throw Call.Context(),
						},
					},
					Source =
					{
						Content = participantContent,
					},
				};


				yield return cache.CreateIfValid();

				continue;
			}


			// This uses Includes_Packet rather than Includes_Child, so the type must match the
			// email-address include itself.
			if (Include_CalendarEntryParticipatingEmailAddress.Includes_Packet (participantType))
			{
				var cache = new Frame<CalendarEntryParticipatingEmailAddressPacket>
				{
					Original =
					{
						Id				= participantId,
						CalendarEntry	= { Id = activityId },
						Participant		=
						{
							Email = participantAddress,
						},
					},
					Source =
					{
						Content = participantContent,
					},
				};


				yield return cache.CreateIfValid();

				continue;
			}
		}
	}
}

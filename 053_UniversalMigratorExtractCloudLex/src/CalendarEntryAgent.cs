using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.CloudLex;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.CloudLex.Agents
{
	/// <summary>
	/// Streams cached events and turns each one into calendar-entry packets, with one include
	/// switch gating each kind of packet.
	/// </summary>
	class CalendarEntryAgent : Agent<EventJson, Include_Any>
	{
		public required Include_CalendarEntry Include_CalendarEntry { protected get; init; }
		public required Include_CalendarEntryCategoryParticipatingCalendarEntry Include_CalendarEntryCategoryParticipatingCalendarEntry { protected get; init; }
		public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
		public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }
		public required Include_CalendarEntryRelatedContact Include_CalendarEntryRelatedContact { protected get; init; }

		/// <summary>
		/// GetItemsAsync returns this cache directly as the stream of events to convert.
		/// </summary>
		public required Common.CloudLex.Caching.EventApiQuery Cache { protected get; init; }

		protected async override IAsyncEnumerable<object> ConvertItemAsync(EventJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
		{
			// This id is computed once and reused as the entry's own id, as the id of the category
			// link and the matter relation, and as the prefix of the per-user and per-contact
			// aggregate ids.
			var calendarEntryId = GetCalendarEntryId(Input.Event_Id);

			// The category link's participant is the calendar entry itself, so it uses the
			// calendar-entry table type and calendarEntryId.
			string participantEntityType = MigrationDbContextTables.CalendarEntryPacket;

			// There is only one candidate here. Input.Matter may be null, in which case the ?.
			// passes null to GetMatterId, and FirstValidOrBlank either returns that pair or a
			// blank one.
			var (matterId, matterType) = PolymorphicIds.FirstValidOrBlank(
				(GetMatterId(Input.Matter?.Id), MigrationDbContextTables.MatterPacket)
			);

			// Is_Deleted and All_Day are flags where exactly 1 means true: a 0 or 2 gives Managed
			// and not all-day. Null name and location become empty strings.
			if (Include_CalendarEntry.IsEnabled())
			{
				// The description is built from both the HTML and the plain-text fields of the
				// event.
				var description = TextMember.FromHtmlText(Input.Description, Input.Description_PlainText);

				yield return new Frame<CalendarEntryPacket>()
				{
					Original =
					{
						Id = calendarEntryId,
						Status = Input.Is_Deleted == 1 ? PacketStatus.Deleted : PacketStatus.Managed,
						Kind = CalendarEntryPacketKind.IsAllDay(Input.All_Day == 1),
						Subject = Input.Event_Name ?? String.Empty,
						Description = description,
						Location = Input.Location ?? String.Empty,
						Date =
						{
							From = Input.Start,
							Till = Input.End
						},
						Updated =
						{
							At = Input.Last_Modified
						},
						Deleted =
						{
							At = Input.DeletedDate,
							By = PolymorphicIds.FromUser(GetUserId(Input.DeletedBy))
						},
					},
					Source =
					{
						Content = Serialize(Input),
						View_Url = GetViewUrl(Input)
					}
				}.Create();
			}

			if (Include_CalendarEntryCategoryParticipatingCalendarEntry.IsEnabled())
			{
				// Label_Id goes through the same GetCalendarEntryCategoryId mapping that
				// CalendarEntryCategoryAgent applies to an event type's Id. This link reuses
				// calendarEntryId as its Id, so each entry yields one category link.
				var calendarEntryCategoryId = GetCalendarEntryCategoryId(Input.Label_Id);

				yield return (new Frame<CalendarEntryCategoryParticipatingEntityPacket>()
				{
					Original =
					{
						Id = calendarEntryId,
						CalendarEntryCategory =
						{
							Id = calendarEntryCategoryId
						},
						Participant =
						{
							Type = participantEntityType,
							Id = calendarEntryId,
						}
					}
				}).CreateIfValid();
			}

			if (Include_CalendarEntryParticipatingUser.IsEnabled())
			{
				// A null Assigned_To list is treated as empty, so no user packets are produced.
				foreach (var item in Input.Assigned_To.EmptyIfNull())
				{
					var participatingUserId = GetUserId(item.Id);

					string participatingUserEntityType = MigrationDbContextTables.UserPacket;

					// The Id joins the entry id with the raw assignee id. An entry assigned to
					// users 7 and 9 therefore gets two distinct ids that share the entry prefix.
					yield return (new Frame<CalendarEntryParticipatingEntityPacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(calendarEntryId, $"{item.Id}"),
							CalendarEntry =
							{
								Id = calendarEntryId,
							},
							Participant =
							{
								Type = participatingUserEntityType,
								Id = participatingUserId,
							}
						},
						Source =
						{
							Content = Serialize(item),
							View_Url = GetViewUrl(item)
						}
					}).CreateIfValid();
				}
			}

			if (Include_CalendarEntryRelatedMatter.IsEnabled())
			{
				// The matter relation takes calendarEntryId as its Id. The contact relations below
				// share this packet type but take aggregate ids, which keeps the two kinds apart.
				yield return (new Frame<CalendarEntryRelatedEntityPacket>()
				{
					Original =
					{
						Id = calendarEntryId,
						CalendarEntry =
						{
							Id = calendarEntryId,
						},
						RelatedTo = PolymorphicIds.From(matterId, matterType),
					}
				}).CreateIfValid();
			}

			if (Include_CalendarEntryRelatedContact.IsEnabled())
			{
				foreach (var item in Input.Associated_Parties.EmptyIfNull())
				{
					var relatedContactId = GetContactId(item.Associated_Party_Contact_Id);

					string relatedContactEntityType = MigrationDbContextTables.ContactPacket;

					// The aggregate id uses the association's own Id, not the contact id, so two
					// associations to the same contact still get different ids.
					yield return (new Frame<CalendarEntryRelatedEntityPacket>()
					{
						Original =
						{
							Id = Frame.AggregateId(calendarEntryId, $"{item.Id}"),
							CalendarEntry =
							{
								Id = calendarEntryId,
							},
							RelatedTo = PolymorphicIds.From(relatedContactId, relatedContactEntityType),
						},
						Source =
						{
							Content = Serialize(item),
							View_Url = GetViewUrl(item)
						}
					}).CreateIfValid();
				}
			}
		}

		protected override IAsyncEnumerable<EventJson> GetItemsAsync(CancellationToken Token) => Cache;
	}

	/// <summary>
	/// Converts cached event-type configuration records into calendar-entry category packets, one
	/// per record when enabled.
	/// </summary>
	class CalendarEntryCategoryAgent : Agent<ConfigurationJsonEventType, Include_Any>
	{
		public required Include_CalendarEntryCategory Include_CalendarEntryCategory { protected get; init; }

		public required Common.CloudLex.Caching.EventTypeApiCache Cache { protected get; init; }

		protected async override IAsyncEnumerable<object> ConvertItemAsync(ConfigurationJsonEventType Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
		{
			var calendarEntryCategoryId = GetCalendarEntryCategoryId(Input.Id);

			if (Include_CalendarEntryCategory.IsEnabled())
			{
				yield return (new Frame<CalendarEntryCategoryPacket>()
				{
					Original =
					{
						Id = calendarEntryCategoryId,
						Subject = Input.Name ?? String.Empty,
					},
					Source =
					{
						Content = Serialize(Input),
						View_Url = GetViewUrl(Input)
					}
				}).Create();
			}
		}

		/// <summary>
		/// Event types are streamed directly from the event-type cache.
		/// </summary>
		protected override IAsyncEnumerable<ConfigurationJsonEventType> GetItemsAsync(CancellationToken Token) => Cache;
	}
}

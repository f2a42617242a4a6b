/*
 * Turns each activity-party record of an appointment into at most one participant frame: a contact
 * or user participant, an email-address participant, or a link to a related matter. The
 * participant type comes from the party's table type. A deleted party, or one with no type but an
 * email address, is treated as an email-address participant. The three include checks run in a
 * fixed order, and each branch ends the method after it yields. So the first include that accepts
 * the type decides the packet, and later branches never see that record.
 */
#nullable enable
namespace UniversalMigrator.Extract.Tornedex.Agents;

class CalendarEntryParticipantAgent : QueryAgent<ActivityPartyJson, Include_Any>
{
	public required Include_CalendarEntryParticipatingUser Include_CalendarEntryParticipatingUser { protected get; init; }
	public required Include_CalendarEntryParticipatingContact Include_CalendarEntryParticipatingContact { protected get; init; }
	public required Include_CalendarEntryParticipatingEmailAddress Include_CalendarEntryParticipatingEmailAddress { protected get; init; }
	public required Include_CalendarEntryRelatedMatter Include_CalendarEntryRelatedMatter { protected get; init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(ActivityPartyJson Input, QueryExtractorInputContext InputContext, ApiClient ApiClient)
	{
		// Unique Key.
		string AddressId = Input.Id ?? String.Empty;
		string CalendarEntryId = Input.Activity_Id ?? String.Empty;

		string ParticipantEmail = Input.Party_Address ?? String.Empty;
		string ParticipantId = Input.Party_Id ?? String.Empty;
		string ParticipantType = GetTableType(Input.Party_Type);
		// Blank names are dropped before Coalesce, so an empty internal name does not hide the
		// external name.
		string ParticipantName = new[] { Input.Party_Name, Input.Party_Name_External }.WhereIsNotBlank().Coalesce();
		// Deletion wins over any known type. A deleted contact with an address becomes an
		// email-address participant, and a deleted party with no address still takes the
		// email-address type.
		if (Input.Party_IsDeleted == true || ( ParticipantType.IsBlank() && ParticipantEmail.IsNotBlank() ))
		{
			ParticipantType = MigrationDbContextTables.CalendarEntryParticipatingEmailAddressPacket;
		}

		string SerializedContent = Serialize(Input);
		string? SerializedViewUrl = GetViewUrl(Input);

		// Packet (Non-Nullable)
		if (Include_CalendarEntryParticipatingContact.Includes_Child(ParticipantType) ||
			Include_CalendarEntryParticipatingUser.Includes_Child(ParticipantType))
		{
			// This is checked before the email branch, so a type accepted by both the contact or
			// user includes and the email include always produces this packet.
			yield return new Frame<CalendarEntryParticipatingEntityPacket>()
			{
				Original =
				{
					Id = AddressId,
					CalendarEntry = { Id = CalendarEntryId },
					Participant =
					{
						Type = ParticipantType,
						Id = ParticipantId
					}
				},
				Source =
				{
					Content = SerializedContent,
					View_Url = SerializedViewUrl
				}
			}.CreateIfValid();
			// Stops after one frame, so a record never yields both an entity participant and an
			// email or matter packet.
			yield break;
		}

		// Packet (Nullable)
		if (Include_CalendarEntryParticipatingEmailAddress.Includes_Packet(ParticipantType))
		{
			yield return new Frame<CalendarEntryParticipatingEmailAddressPacket>()
			{
				Original =
				{
					Id = AddressId,
					CalendarEntry = { Id = CalendarEntryId },
					Participant =
					{
						Email = ParticipantEmail,
						Name = ParticipantName
					}
				},
				Source =
				{
					Content = SerializedContent,
					View_Url = SerializedViewUrl
				}
			}.CreateIfValid();
			yield break;
		}

		// Packets (Entity)
		if (Include_CalendarEntryRelatedMatter.Includes_Child(ParticipantType))
		{
			// This is reached only when neither participant include matched. The party id and type
			// become a polymorphic reference to the related record.
			yield return new Frame<CalendarEntryRelatedEntityPacket>()
			{
				Original =
				{
					Id = AddressId,
					CalendarEntry = { Id = CalendarEntryId },
					RelatedTo = PolymorphicIds.From(ParticipantId, ParticipantType)
				},
				Source =
				{
					Content = SerializedContent,
					View_Url = SerializedViewUrl
				}
			}.CreateIfValid();
			yield break;
		}
	}

	/// <summary>
	/// Narrows the query to parties whose activity id points to an appointment, so only
	/// calendar-entry participants reach ConvertItemAsync.
	/// </summary>
	protected override Task<ConcurrentNodeWalker<ActivityPartyJson>> GetNodeWalkerAsync(ApiClient ApiClient, TableEndpointBase<ActivityPartyJson> Endpoint, CancellationToken Token) =>
		Endpoint.GetNodeWalkerAsync(new() { Where = EndpointQueries.ActivityId_PointsToAppointment() }, Token);
}

/*
 * Converts each FirmCentral matter record from the Cache query into a stream of migration packets:
 * the matter itself, attorney and contact participations, custom field values, a memo note, and
 * one contact per related identity with that contact's phones, emails and postal addresses.
 * GetItemsAsync supplies the records and ConvertItemAsync converts one record, handing each
 * related identity to ConvertItemsAsync. Each packet kind is emitted only when its Include_ flag
 * is enabled. Child packets are tied to their matter or contact through ids that Frame.AggregateId
 * builds from the sanitized matter id.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Connectivity.FirmCentral;
using UniversalMigrator.Connectivity.FirmCentral.Matters;
using UniversalMigrator.Connectivity.FirmCentral.Matters.Item;
using UniversalMigrator.Extract.FirmCentral.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.FirmCentral.Agents;

internal class MatterAgent : Agent<MatterJson, Include_Any>
{
	/// <summary>
	/// Injected switches, one per packet kind. Include_MatterParticipatingContact gates both the
	/// client participation and every opposing-party participation.
	/// </summary>
	public required Include_Matter Include_Matter { protected get; [UsedImplicitly] init; }
	public required Include_MatterParticipatingUser Include_MatterParticipatingUser { protected get; [UsedImplicitly] init; }

	public required Include_MatterCustomFieldValue Include_MatterCustomFieldValue { protected get; [UsedImplicitly] init; }
	public required Include_MatterNote Include_MatterNote { protected get; [UsedImplicitly] init; }

	public required Include_MatterParticipatingContact Include_MatterParticipatingContact { protected get; [UsedImplicitly] init; }

	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; [UsedImplicitly] init; }

	public required Include_Contact Include_Contact { protected get; [UsedImplicitly] init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; [UsedImplicitly] init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; [UsedImplicitly] init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; [UsedImplicitly] init; }

	/// <summary>
	/// The query object is handed out unchanged as the item source in GetItemsAsync.
	/// </summary>
	public required MatterGetApiQuery Cache { protected get; [UsedImplicitly] init; }

	protected override async IAsyncEnumerable<object> ConvertItemAsync(MatterJson Input, QueryExtractorInputContext InputContext)
	{
		// Every child id in this method and in ConvertItemsAsync is aggregated from this sanitized
		// id, so changing how it is derived re-keys all packets of the matter.
		var matter_id = FirmCentralHelpers.SafeFirmCentralId(Input.Id.ToId());
		var matter_target_packet_type = MigrationDbContextTables.MatterPacket;

		// Blank ids are dropped before Coalesce, so a missing billing contact does not blank out
		// the client contact. The result feeds both the matter's ClientContact and the check that
		// decides whether the client gets its own participation below.
		var matter_billing_contact_id = FirmCentralHelpers.SafeFirmCentralId(Input.BillingInformation?.BillingContactId);
		var matter_client_contact_id = FirmCentralHelpers.SafeFirmCentralId(Input.ClientContactId);
		var matter_contact_id = new[] { matter_billing_contact_id, matter_client_contact_id }
			.WhereIsNotBlank()
			.Coalesce();

		if (Include_Matter.IsEnabled())
		{
			var reference_code = Input.DocketNumber.Coalesce();
			var subject = Input.ShortName.Coalesce();
			var description = Input.Description.Coalesce();
			// Only an Open status maps to PacketStatus.Open; every other value becomes Closed.
			var status = Input.MatterStatus == MatterStatus.Open
				? PacketStatus.Open
				: PacketStatus.Closed;

			var target_1 = new Frame<MatterPacket>();
			target_1.Original.Status = status;
			target_1.Original.Id = matter_id;
			target_1.Original.ReferenceCode = reference_code;
			target_1.Original.Subject = subject;
			target_1.Original.Description = description;
			target_1.Original.Date_Closed = Input.ClosedDate;
			target_1.Original.Date_Opened = Input.OpenedDate;
			target_1.Original.ClientContact.Id = matter_contact_id;
			// The id comes from the same PracticeAreaAgent helper, fed with practice area and case
			// type, so the reference lines up with the practice area packets that agent produces.
			target_1.Original.PracticeArea.Id = PracticeAreaAgent.PracticeAreaId(Input.PracticeArea, Input.CaseType);
			target_1.Original.Created.At = Input.CreateDate;
			target_1.Original.Updated.At = Input.ModifiedDate;
			// The full serialized input record travels with the packet as its source content.
			target_1.Source.Content = Serialize(Input);


			var target_2 = target_1.Create();
			yield return target_2;
		}

		(bool, string, string, decimal?)[] values =
		[
			(Include_MatterParticipatingUser.IsEnabled(), (Input.BillingInformation?.LeadAttorney).ToId(), CustomFieldDefinitionPacketNames.ResponsibleAttorney, null),
			(Include_MatterParticipatingUser.IsEnabled(), Input.OriginatingAttorneyId.ToId(), CustomFieldDefinitionPacketNames.OriginatingAttorney, Input.OriginationPercentage.Parse().AsDecimal().TryGetValue())
		];

		// Both rows share the participating-user flag. Only the originating attorney carries a
		// percentage, parsed from OriginationPercentage, and a value that does not parse as a
		// decimal leaves the percentage null.
		foreach (var (value, participant_user_id, role, percentage) in values)
		{
			if (value == false) continue;

			var target_1 = new Frame<MatterParticipatingEntityPacket>();
			// The id is keyed by matter and role, so each role yields at most one participation
			// per matter and re-running gives the same id.
			target_1.Original.Id = Frame.AggregateId(matter_id, role);
			target_1.Original.Percentage = percentage;
			target_1.Original.Matter.Id = matter_id;
			target_1.Original.Participant.Type = MigrationDbContextTables.UserPacket;
			target_1.Original.Participant.Id = participant_user_id;
			target_1.Original.Participant.Role = role;

			var target = FrameExtensions.CreateIfValid(target_1);

			yield return target;
		}

		if (Include_MatterCustomFieldValue.IsEnabled())
		{
			// Record-defined custom fields use the field's own id as the definition id and pair it
			// with the matter id for the value id.
			foreach (var item in Input.CustomFieldData.EmptyIfNull())
			{
				var item_id = item.Id.ToId();
				var item_value = GetCustomFieldValue(item);

				var target_1 = new Frame<CustomFieldValuePacket>();
				target_1.Original.Id = Frame.AggregateId(matter_id, item_id);
				target_1.Original.Value = item_value;
				target_1.Original.Parent = PolymorphicIds.From(matter_id, matter_target_packet_type);
				target_1.Original.CustomFieldDefinition.Id = item_id;
				target_1.Source.Content = Serialize(item);


				var target_2 = FrameExtensions.CreateIfValid(target_1);
				yield return target_2;
			}

			// Two display numbers are composed: one from the legacy client and matter ids, and one
			// from the current client id and matter number.
			var matter_display_number = MatterPacket.Create_DisplayNumber(Input.LegacyClientId.Coalesce(), Input.LegacyMatterId.Coalesce());
			var matter_external_display_number = MatterPacket.Create_DisplayNumber(Input.ClientId.Coalesce(), Input.MatterNumber.Coalesce());
			var matter_court_jurisdiction = Input.CourtOrJurisdiction.Coalesce();

			(string, string)[] values_2 =
			[
				(CustomFieldDefinitionPacketNames.Statute_Date, Input.StatuteOfLimitations),
				(CustomFieldDefinitionPacketNames.CourtCase_Number, Input.DocketNumber),
				(CustomFieldDefinitionPacketNames.Legacy_ClientId, Input.LegacyClientId),
				(CustomFieldDefinitionPacketNames.Legacy_MatterId, Input.LegacyMatterId),
				(CustomFieldDefinitionPacketNames.Ledes_MatterId, Input.BillingInformation?.LedesClientMatterId),
				(CustomFieldDefinitionPacketNames.Custom_ReferenceCode, matter_display_number),
				(CustomFieldDefinitionPacketNames.External_ReferenceCode, matter_external_display_number),
				(CustomFieldDefinitionPacketNames.CourtCase_Jurisdiction, matter_court_jurisdiction)
			];

			// These fixed columns are emitted for every matter, even when the source value is
			// empty, with Coalesce applied to each value.
			foreach (var (column_name, column_value) in values_2)
			{
				var target_1 = new Frame<CustomFieldValuePacket>();
				// Including the packet type in both the value id and the definition id keeps these
				// built-in columns apart from the record-defined fields above, which are keyed by
				// matter id and field id alone.
				target_1.Original.Id = Frame.AggregateId(matter_id, matter_target_packet_type, column_name);
				target_1.Original.Value = column_value.Coalesce();
				target_1.Original.Parent = PolymorphicIds.From(matter_id, matter_target_packet_type);
				target_1.Original.CustomFieldDefinition.Id = Frame.AggregateId(matter_target_packet_type, column_name);


				var target_2 = FrameExtensions.CreateIfValid(target_1);
				yield return target_2;
			}
		}

		if (Include_MatterNote.IsEnabled())
		{
			var target_1 = new Frame<NotePacket>();
			// Unlike the other ids here, this one takes a StringNoise suffix rather than being
			// built only from input fields. The note body is the matter's Memo text.
			target_1.Original.Id = Frame.AggregateId(matter_id, StringNoise.Next());
			target_1.Original.Description = TextMember.FromText(Input.Memo);
			target_1.Original.Parent = PolymorphicIds.From(matter_id, matter_target_packet_type);


			var target_2 = FrameExtensions.CreateIfValid(target_1);
			yield return target_2;
		}

		// The client is added as a separate participant only when the contact chosen for the
		// matter is not the client contact, for example when a non-blank billing contact was
		// picked instead. Otherwise the client already appears as the matter's ClientContact.
		if (Include_MatterParticipatingContact.IsEnabled() && matter_client_contact_id != matter_contact_id)
		{
			var target_1 = new Frame<MatterParticipatingEntityPacket>();
			target_1.Original.Id = Frame.AggregateId(matter_id, StringNoise.Next());
			target_1.Original.Matter.Id = matter_id;
			target_1.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
			target_1.Original.Participant.Id = matter_client_contact_id;
			target_1.Original.Participant.Role = CustomFieldDefinitionPacketNames.Client;


			var target_2 = FrameExtensions.CreateIfValid(target_1);
			yield return target_2;
		}

		// Related identities are converted one by one, in source order, and their packets are
		// streamed after all of the matter's own packets.
		foreach (var item in Input.RelatedIdentities.EmptyIfNull())
		await foreach (var _3 in ConvertItemsAsync(item, matter_id).DefaultAwait())
			yield return _3;
	}

	protected async IAsyncEnumerable<object> ConvertItemsAsync(RelatedIdentityJson Input, string MatterId)
	{
		// A single id, keyed by matter and identity, is reused for the category membership, the
		// matter participation and the contact itself. The same person related to two matters
		// therefore becomes two separate contacts.
		var relation_id = Frame.AggregateId(MatterId, Input.Id.ToId());
		var relation_packet_id = relation_id;
		var multiValue_packet_id = relation_id;

		if (FlagOptions.IsEnabled(Include_ContactCategoryParticipatingContact))
		{
			var target_1 = new Frame<ContactCategoryParticipatingEntityPacket>();
			target_1.Original.Id = relation_packet_id;
			// OpposingParty serves both as the contact category id here and as the base role
			// string below.
			target_1.Original.ContactCategory.Id = OpposingParty;
			target_1.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
			target_1.Original.Participant.Id = multiValue_packet_id;


			var target_2 = target_1.Create();
			yield return target_2;
		}

		if (FlagOptions.IsEnabled(Include_MatterParticipatingContact))
		{
			var matter_contact_role = OpposingParty;
			// Self-represented parties get MatterParticipations.SelfRepresentedRole appended to
			// the role. Only an explicit true triggers this, so a null flag keeps the plain role.
			if (Input.SelfRepresented == true)
				matter_contact_role += MatterParticipations.SelfRepresentedRole;

			var target_1 = new Frame<MatterParticipatingEntityPacket>();
			target_1.Original.Id = relation_packet_id;
			target_1.Original.Matter.Id = MatterId;
			target_1.Original.Participant.Type = MigrationDbContextTables.ContactPacket;
			target_1.Original.Participant.Id = multiValue_packet_id;
			target_1.Original.Participant.Role = matter_contact_role;


			var target_2 = FrameExtensions.CreateIfValid(target_1);
			yield return target_2;
		}

		var contact_name = Input.Name;

		if (FlagOptions.IsEnabled(Include_Contact))
		{
			// ParseName splits the single name string into kind and name parts, while FullName
			// keeps the whole name as given.
			ContactPacket.ParseName(contact_name, out var contact_kind, out var contact_prefix, out var contact_firstname, out var contact_middlename, out var contact_lastname, out var contact_suffix);
			var target_1 = new Frame<ContactPacket>();
			target_1.Original.Id = multiValue_packet_id;
			target_1.Original.Kind = contact_kind;
			target_1.Original.FullName = Input.Name.ToId();
			target_1.Original.Prefix = contact_prefix;
			target_1.Original.FirstName = contact_firstname;
			target_1.Original.MiddleName = contact_middlename;
			target_1.Original.LastName = contact_lastname;
			target_1.Original.Suffix = contact_suffix;
			target_1.Source.Content = Serialize(Input);


			var target_2 = target_1.Create();
			yield return target_2;
		}

		if (FlagOptions.IsEnabled(Include_ContactPhoneNumber))
		{
			// The position in the source list becomes DisplayOrder, starting at zero. Each phone
			// id pairs the contact id with the phone's own id.
			foreach (var (i, phoneNumber) in Input.PhoneNumbers.EmptyIfNull().WithIndexes())
			{
				// The phone type yields both the location and the kind of the number.
				GetAddressType(phoneNumber.PhoneType, out var location, out var kind);

				var target_1 = new Frame<PhoneAddressPacket>();
				var item_id = Frame.AggregateId(multiValue_packet_id, phoneNumber.Id);

				target_1.Original.Id = item_id;
				target_1.Original.Kind = kind;
				target_1.Original.DisplayOrder = i;
				target_1.Original.Location = location;
				// A missing IsPrimary flag becomes false.
				target_1.Original.IsPrimary = phoneNumber.IsPrimary ?? default;
				target_1.Original.PhoneNumber = phoneNumber.PhoneNumber.ToId();
				target_1.Original.Parent = PolymorphicIds.FromContact(multiValue_packet_id);

				target_1.Source.Content = Serialize(phoneNumber);


				var target_2 = target_1.Create();
				yield return target_2;
			}
		}

		if (FlagOptions.IsEnabled(Include_ContactEmailAddress))
		{
			// Emails follow the same pattern as phones: list position as order, contact-scoped id,
			// and a missing IsPrimary read as false. The location comes from GetLocation on the
			// email type.
			foreach (var (i, emailAddress) in Input.EmailAddresses.EmptyIfNull().WithIndexes())
			{
				var target_1 = new Frame<EmailAddressPacket>();
				var item_id = Frame.AggregateId(multiValue_packet_id, emailAddress.Id);

				target_1.Original.Id = item_id;
				target_1.Original.DisplayOrder = i;
				target_1.Original.Location = GetLocation(emailAddress.EmailType);
				target_1.Original.IsPrimary = emailAddress.IsPrimary ?? default;
				target_1.Original.Value = emailAddress.EmailAddress.ToId();
				target_1.Original.Parent = PolymorphicIds.FromContact(multiValue_packet_id);
				target_1.Source.Content = Serialize(emailAddress);


				var target_2 = target_1.Create();
				yield return target_2;
			}
		}

		if (FlagOptions.IsEnabled(Include_ContactPostalAddress))
		{
			// Postal addresses are keyed, ordered and parented the same way as phones and emails.
			foreach (var (i, address) in Input.Addresses.EmptyIfNull().WithIndexes())
			{
				var item_value_location = GetLocation(address.AddressType);
				var target_1 = new Frame<PostalAddressPacket>();
				var item_id = Frame.AggregateId(multiValue_packet_id, address.Id);

				target_1.Original.Id = item_id;
				target_1.Original.DisplayOrder = i;
				target_1.Original.Location = item_value_location;
				target_1.Original.City = address.City.ToId();
				target_1.Original.Region = address.State.ToId();
				target_1.Original.PostalCode = address.ZipCode.ToId();
				target_1.Original.Country = address.Country.ToId();
				target_1.Original.Parent = PolymorphicIds.FromContact(multiValue_packet_id);
				target_1.Source.Content = Serialize(address);


				// The three address lines are passed to WithStreets in order, and the packet is
				// built only after the streets are attached.
				var target_2 = PostalAddressPackets.WithStreets(target_1, [
					address.AddressLine1.ToId(),
					address.AddressLine2.ToId(),
					address.AddressLine3.ToId()
				]).Create();
				yield return target_2;
			}
		}
	}

	/// <summary>
	/// The base class enumerates this sequence to get the matter records that ConvertItemAsync
	/// converts.
	/// </summary>
	protected override IAsyncEnumerable<MatterJson> GetItemsAsync(CancellationToken Token)
	{
		return Cache;
	}
}

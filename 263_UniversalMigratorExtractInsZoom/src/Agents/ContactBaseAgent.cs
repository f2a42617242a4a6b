/*
 * Turns each legacy contact record into a stream of contact packets for migration. These are the
 * contact itself, its email addresses, phone numbers, postal address, category link, note, custom
 * field values and office link. Each kind of packet is produced only when its injected include
 * switch reports it is enabled. Every packet's identifier is derived from the single id that the
 * subclass supplies through GetMyId. Child packets point back to that contact through
 * MyId.From(MyType). Packets are yielded lazily, so nothing is built until the caller enumerates
 * the stream.
 */
using System.Runtime.CompilerServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.InsZoom.Agents;

/// <summary>
/// Generic over any legacy type derived from Legacy.ContactBase, so subclasses only decide how the
/// contact id is formed while sharing the whole conversion below.
/// </summary>
internal abstract class ContactBaseAgent<TLegacy> : Agent<TLegacy, Include_Any>
	where TLegacy : Legacy.ContactBase
{
	#region Dependencies

	/// <summary>
	/// Each include switch is required and init-only, so the object cannot be constructed without
	/// all eight. Only this class and subclasses can read them.
	/// </summary>
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required Include_OfficeParticipatingMatter Include_OfficeParticipatingMatter { protected get; init; }

	#endregion Dependencies

	/// <summary>
	/// Sections run in a fixed order with the contact first, and each section's guard is checked
	/// independently. For example, a disabled Include_Contact still lets email or note packets
	/// through, and those still reference the contact id.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(TLegacy Input, QueryExtractorInputContext InputContext)
	{
		var MyId = GetMyId(Input);
		var MyType = MigrationDbContextTables.ContactPacket;

		// Deletion wins over the active flag. A record with Date_Deleted set is Deleted even when
		// IsActive is true. Otherwise, IsActive true gives Active and false gives Inactive.
		var MyStatus = Input.Date_Deleted.HasValue
			? PacketStatus.Deleted
			: Input.IsActive ? PacketStatus.Active : PacketStatus.Inactive;

		if (Include_Contact.IsEnabled())
		{
			// The contact frame is finished with Create, whereas every child frame below goes
			// through CreateIfValid.
			yield return new Frame<ContactPacket>
			{
				Original = {
					Status = MyStatus,
					Id = MyId,
					Kind = ContactPacketKind.Individual,
					FullName = Input.FullName,
					Prefix = Input.Salutation,
					FirstName = Input.FirstName,
					MiddleName = Input.MiddleName,
					LastName = Input.LastName,
					Deleted = { At = Input.Date_Deleted.WithTimeZone(TargetTimeZone.Value) },
				},
			}.WithMeta(Input, TargetTimeZone).Create();
		}

		// The ordinal doubles as display order and as the id suffix. A contact with id X yields
		// email ids built from (X, "1"), (X, "2") and (X, "3"). Those ids stay stable whichever
		// slots are empty.
		if (Include_ContactEmailAddress.IsEnabled())
		{
			(int Ordinal, string? Value)[] MyEmails = [
				(1, Input.Email),
				(2, Input.Email_Alt),
				(3, Input.Email_Other),
			];

			foreach (var (Ordinal, Value) in MyEmails)
			{
				// Email ids combine the contact id with the ordinal as a string, while phone ids
				// below use Frame.PrefixId with the integer ordinal. The two schemes differ and
				// are not interchangeable.
				var ItemId = Frame.AggregateId(MyId, $"{Ordinal}");
				yield return new Frame<EmailAddressPacket>
				{
					Original = {
						Id = ItemId,
						DisplayOrder = Ordinal,
						Location = AddressPacketLocation.Unknown,
						Value = Value,
						Parent = MyId.From(MyType),
					},
				}.WithMeta(Input, TargetTimeZone).CreateIfValid();
			}
		}

		// Only the second slot (Mobile) carries a specific location; the main phone is recorded
		// with location Unknown.
		if (Include_ContactPhoneNumber.IsEnabled())
		{
			(int Ordinal, string? PhoneNumber, AddressPacketLocation Location)[] MyPhoneNumbers = [
				(1, Input.Phone, AddressPacketLocation.Unknown),
				(2, Input.Mobile, AddressPacketLocation.Mobile),
			];

			foreach (var (Ordinal, PhoneNumber, Location) in MyPhoneNumbers)
			{
				var ItemId = Frame.PrefixId(MyId, Ordinal);
				yield return new Frame<PhoneAddressPacket>
				{
					Original = {
						Id = ItemId,
						Kind = PhoneAddressPacketKind.Mobile,
						Location = Location,
						PhoneNumber = PhoneNumber,
						Parent = MyId.From(MyType),
					},
				}.WithMeta(Input, TargetTimeZone).CreateIfValid();
			}
		}

		// One postal address per contact, so it reuses MyId as its own id. The three street parts
		// are passed to WithStreets in the order address, street number, suite or apartment.
		if (Include_ContactPostalAddress.IsEnabled())
		{
			yield return new Frame<PostalAddressPacket>
			{
				Original = {
					Id = MyId,
					Location = AddressPacketLocation.Unknown,
					AttentionTo = Input.Postal_AttentionTo,
					City = Input.Postal_City,
					Region = Input.Postal_State,
					PostalCode = Input.Postal_Zip,
					Country = Input.Postal_Country,
					Parent = MyId.From(MyType),
				},
			}.WithStreets([
				Input.Postal_Address,
				Input.Postal_Street_no,
				Input.Postal_Suit_Apt_Num
			]).WithMeta(Input, TargetTimeZone).CreateIfValid();
		}

		if (Include_ContactCategoryParticipatingContact.IsEnabled())
		{
			// The category packet is keyed by the contact id, so each contact has at most one
			// category link. The category id comes from GetContactCategoryId applied to the legacy
			// Category value.
			yield return new Frame<ContactCategoryParticipatingEntityPacket>
			{
				Original = {
					Id = MyId,
					ContactCategory = { Id = GetContactCategoryId(Input.Category) },
					Participant = { Type = MyType, Id = MyId },
				},
			}.WithMeta(Input, TargetTimeZone).CreateIfValid();
		}

		if (Include_ContactNote.IsEnabled())
		{
			yield return new Frame<NotePacket>
			{
				Original = {
					Id = MyId,
					Description = { Text = Input.Notes },
					Parent = MyId.From(MyType),
				},
			}.WithMeta(Input, TargetTimeZone).CreateIfValid();
		}

		// Each entry pairs a definition name with an already-converted string value. Free-text
		// fields pass through as is, while preset-backed fields are mapped through the Get...Id
		// helpers. Flags and dates are turned into strings with
		// CustomFieldValuePacket.StringValue, and dates are first placed in TargetTimeZone.
		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			(string FieldDefinitionName, string? FieldValue)[] MyValues = [
				(CustomFieldDefinitionPacketNames.DriversLicense_Number, Input.Custom_Contact_DriversLicense_Number),
				(CustomFieldDefinitionPacketNames.Language_Native, Input.Custom_Contact_Language_Native),
				(CustomFieldDefinitionPacketNames.Name_Maiden, Input.Custom_Contact_MaidenName),
				(CustomFieldDefinitionPacketNames.Name_Nickname, Input.Custom_Contact_NickName),
				(CustomFieldDefinitionPacketNames.Occupation, Input.Custom_Contact_Occupation),
				(CustomFieldDefinitionPacketNames.Passport_Number, Input.Custom_Contact_Passport_Number),
				(CustomFieldDefinitionPacketNames.SocialSecurityNumber, Input.Custom_Contact_SocialSecurityNumber),
				(CustomFieldDefinitionPacketNames.Gender, Input.Custom_Contact_Gender),
				(Custom_Contact_Alt_Citizenship, Input.Custom_Contact_Alt_Citizenship),
				(CustomFieldDefinitionPacketNames.ClaimNumber, Input.Custom_Contact_ClaimNumber),
				(Custom_Contact_Criminal_Involvement, Input.Custom_Contact_Criminal_Involvement),
				(Custom_Contact_Elis_Acc_Number, Input.Custom_Contact_Elis_Acc_Number),
				(CustomFieldDefinitionPacketNames.File_Number, Input.Custom_Contact_File_Number),
				(Custom_Contact_Alt_CountryOfBirth, Input.Custom_Contact_Alt_CountryOfBirth),
				(Custom_Contact_NationalId, Input.Custom_Contact_NationalId),
				(CustomFieldDefinitionPacketNames.Nationality, Input.Custom_Contact_Nationality),
				(Custom_Contact_OtherLastName, Input.Custom_Contact_OtherLastName),
				(Custom_Contact_OtherMiddleName, Input.Custom_Contact_OtherMiddleName),
				(Custom_Contact_OtherName, Input.Custom_Contact_OtherName),
				(Custom_Contact_Other_Salutation, Input.Custom_Contact_Other_Salutation),
				(Custom_Contact_Previous_Legal_First_Name, Input.Custom_Contact_Previous_Legal_First_Name),
				(Custom_Contact_Previous_Legal_Last_Name, Input.Custom_Contact_Previous_Legal_Last_Name),
				(Custom_Contact_Previous_Legal_Middle_Name, Input.Custom_Contact_Previous_Legal_Middle_Name),
				(Custom_Contact_Student, Input.Custom_Contact_Student),
				(Custom_Contact_Tribe_Name, Input.Custom_Contact_Tribe_Name),
				(Custom_Contact_Student_Type, GetStudentTypePresetId(Input.Custom_Contact_Student_Type)),
				(CustomFieldDefinitionPacketNames.Marriage_Status, GetMaritalStatusId(Input.Custom_Contact_MaritalStatus_Id)),
				(CustomFieldDefinitionPacketNames.Referral_Source, GetContactReferralSourcePresetId(Input.Custom_Contact_ReferralSource)),
				(Custom_Contact_HasCriminalActivity, CustomFieldValuePacket.StringValue(Input.Custom_Contact_HasCriminalActivity)),
				(Custom_Contact_IsNativeLanguage, CustomFieldValuePacket.StringValue(Input.Custom_Contact_IsNativeLanguage)),
				(Custom_Contact_IsPrimaryApplicant, CustomFieldValuePacket.StringValue(Input.Custom_Contact_IsPrimaryApplicant)),
				(Custom_Contact_StayAtOtherAddress, CustomFieldValuePacket.StringValue(Input.Custom_Contact_StayAtOtherAddress)),
				(Custom_Contact_StayAtOtherAddress_InAustralia, CustomFieldValuePacket.StringValue(Input.Custom_Contact_StayAtOtherAddress_InAustralia)),
				(Custom_Contact_Wants_SSN_Assigned, CustomFieldValuePacket.StringValue(Input.Custom_Contact_Wants_SSN_Assigned)),
				(Custom_Contact_Agreed, CustomFieldValuePacket.StringValue(Input.Custom_Contact_Agreed)),
				(Custom_Contact_Alt_DateOfBirth, CustomFieldValuePacket.StringValue(Input.Custom_Contact_Alt_DateOfBirth.WithTimeZone(TargetTimeZone.Value))),
				(Custom_Contact_Consulted_Date, CustomFieldValuePacket.StringValue(Input.Custom_Contact_Consulted_Date.WithTimeZone(TargetTimeZone.Value))),
				(CustomFieldDefinitionPacketNames.Birth_Date, CustomFieldValuePacket.StringValue(Input.Custom_Contact_Birth_Date.WithTimeZone(TargetTimeZone.Value))),
				(Custom_Contact_LastProcessedDate, CustomFieldValuePacket.StringValue(Input.Custom_Contact_LastProcessedDate.WithTimeZone(TargetTimeZone.Value))),
			];

			foreach (var (FieldDefinitionName, FieldValue) in MyValues)
			{
				// The definition is looked up by the contact table type and the field name.
				var CustomFieldDefinitionId = GetCustomFieldDefinitionId(MyType, FieldDefinitionName);
				// The value id combines the definition id and the contact id. Each contact
				// therefore gets at most one value per definition, and re-running over the same
				// input reproduces the same ids.
				var ItemId = Frame.AggregateId(CustomFieldDefinitionId, MyId);
				yield return new Frame<CustomFieldValuePacket>
				{
					Original = {
						Id = ItemId,
						Value = FieldValue,
						Parent = MyId.From(MyType),
						CustomFieldDefinition = { Id = CustomFieldDefinitionId },
					},
				}.WithMeta(Input, TargetTimeZone).CreateIfValid();
			}
		}

		if (Include_OfficeParticipatingMatter.IsEnabled())
		{
			// The office is resolved from the legacy Office value. The resulting packet is keyed
			// by the contact id and names the contact as participant.
			var OfficeId = GetOfficeId(Input.Office);
			// Unlike the other frames, this one is created without WithMeta.
			yield return new Frame<OfficeParticipatingEntityPacket>
			{
				Original = {
					Id = MyId,
					Office = { Id = OfficeId },
					Participant = { Type = MyType, Id = MyId },
				},
			}.CreateIfValid();
		}
	}

	/// <summary>
	/// Supplies the identifier every packet id in ConvertItemAsync is built from. Two inputs
	/// returning the same value produce colliding packet ids.
	/// </summary>
	protected abstract string GetMyId(TLegacy Input);
}

/*
 * Converts one legacy judge record into a stream of contact-related packets for migration: a
 * contact, its phone numbers, email, postal address, notes, a judge category membership and custom
 * field values. Each kind is yielded only when its include option is enabled, so turning an option
 * off just leaves that kind out of the stream. Every packet after the contact links back to it
 * through a parent reference built from the judge id and the contact table name. The city and
 * county caches supply the lookup data for postal addresses.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.JalmeVan.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.JalmeVan.Agents;

/// <summary>
/// Every include option and cache is required and set once at construction. Their getters are
/// protected, so only this agent and its subclasses read them.
/// </summary>
internal class JudgeAgent : Agent<Judge, Include_Any> {
	public required Include_Contact Include_Contact { protected get; init; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { protected get; init; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { protected get; init; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { protected get; init; }
	public required Include_ContactCategoryParticipatingContact Include_ContactCategoryParticipatingContact { protected get; init; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { protected get; init; }
	public required Include_ContactNote Include_ContactNote { protected get; init; }
	public required CityCache Cities { protected get; init; }
	public required CountyCache Counties { protected get; init; }
	
	/// <summary>
	/// Packets are yielded in a fixed order: contact, phones, email, postal address, notes,
	/// category membership, then custom field values.
	/// </summary>
	protected override async IAsyncEnumerable<object> ConvertItemAsync(Judge Input, QueryExtractorInputContext InputContext) {
		// All packet ids and parent links below derive from this single judge id.
		string Id=GetJudgeId(Input.Id);
		string ParentType=MigrationDbContextTables.ContactPacket;
		if(Include_Contact.IsEnabled()) {
			// Only Prefix and Suffix from this parse reach the packet. The first and last names
			// are taken from the input fields, and the kind is always Person.
			ContactPacket.ParseName(
				FullName: Input.FullName,
				Kind: out var Kind,
				Prefix: out var Prefix,
				First: out var FirstName,
				Middle: out var MiddleName,
				Last: out var LastName,
				Suffix: out var Suffix
			);
			Frame<ContactPacket> FramedContact=new Frame<ContactPacket>() {
				Original={
					Id=Id,
					Kind=ContactPacketKind.Person,
					FullName=Input.FullName,
					Prefix=Prefix,
					FirstName=Input.FirstName,
					LastName=Input.LastName,
					Suffix=Suffix
				},
				Source={
					Content=SerializeToString(Input.Raw_Content)
				}
			}.Create();
			// The contact is built with Create, while every other packet uses CreateIfValid.
			yield return FramedContact;
		}
		
		// Chambers, court and fax numbers get indexes 1 to 3. Each index serves as both the id
		// suffix and the display order, so the three packets from one judge never share an id.
		if(Include_ContactPhoneNumber.IsEnabled()) {
			(string PhoneNumber,AddressPacketLocation Location,PhoneAddressPacketKind Kind,int Index)[] PhoneNumbers=[
				(FormatPhoneNumber(Input.PhoneChambers),AddressPacketLocation.Mailing,PhoneAddressPacketKind.Phone,1),
				(FormatPhoneNumber(Input.PhoneCourt),AddressPacketLocation.Mailing,PhoneAddressPacketKind.Phone,2),
				(FormatPhoneNumber(Input.PhoneFax),AddressPacketLocation.Mailing,PhoneAddressPacketKind.Fax,3)
			];
			foreach((string PhoneNumber,AddressPacketLocation Location,PhoneAddressPacketKind Kind,int Index) CurrentPhoneNumber in PhoneNumbers) {
				Frame<PhoneAddressPacket> FramedPhoneNumber=new Frame<PhoneAddressPacket>() {
					Original={
						Id=Frame.PrefixId(Id,CurrentPhoneNumber.Index),
						Kind=CurrentPhoneNumber.Kind,
						DisplayOrder=CurrentPhoneNumber.Index,
						Location=CurrentPhoneNumber.Location,
						PhoneNumber=CurrentPhoneNumber.PhoneNumber,
						Parent=PolymorphicIds.From(Id,ParentType)
					}
				}.CreateIfValid();
				yield return FramedPhoneNumber;
			}
		}
		
		// One email per judge, so the plain judge id is used without a suffix.
		if(Include_ContactEmailAddress.IsEnabled()) {
			Frame<EmailAddressPacket> FramedEmailAddress=new Frame<EmailAddressPacket>() {
				Original={
					Id=Id,
					Location=AddressPacketLocation.Mailing,
					Value=Input.Email,
					Parent=PolymorphicIds.From(Id,ParentType)
				}
			}.CreateIfValid();
			yield return FramedEmailAddress;
		}
		
		if(Include_ContactPostalAddress.IsEnabled()) {
			// Resolves city, region and county from the input ids through the caches, with the
			// United States passed as the country.
			GetPostalInformation(Cities,Counties,CountryCache.UnitedStates(),Input.City_Id,Input.County_Id,out var City,out var Region,out var County);
			// Both street lines are passed to WithStreets in order.
			Frame<PostalAddressPacket> FramedPostalAddress=new Frame<PostalAddressPacket>() {
				Original={
					Id=Id,
					City=City,
					Region=Region,
					PostalCode=Input.PostalCode,
					County=County,
					Parent=PolymorphicIds.From(Id,ParentType)
				}
			}.WithStreets([Input.Street_1,Input.Street_2]).CreateIfValid();
			yield return FramedPostalAddress;
		}
		
		// Note gets index 1 and Memo gets index 2, which set both the id suffix and the display
		// order.
		if(Include_ContactNote.IsEnabled()) {
			(string Note,int Index)[] Notes=[
				(Input.Note,1),
				(Input.Memo,2)
			];
			foreach((string Note,int Index) CurrentNote in Notes) {
				Frame<NotePacket> FramedNote=new Frame<NotePacket>() {
					Original={
						Id=Frame.PrefixId(Id,CurrentNote.Index),
						DisplayOrder=CurrentNote.Index,
						Description=TextMember.FromText(CurrentNote.Note),
						Parent=PolymorphicIds.From(Id,ParentType)
					}
				}.CreateIfValid();
				yield return FramedNote;
			}
		}
		
		// Places the judge's contact into the fixed Judge contact category, with the participant
		// typed as a contact.
		if(Include_ContactCategoryParticipatingContact.IsEnabled()) {
			Frame<ContactCategoryParticipatingEntityPacket> FramedContactCategoryParticipatingContact=new Frame<ContactCategoryParticipatingEntityPacket>() {
				Original={
					Id=Id,
					ContactCategory={
						Id=ContactCategoryPacketNames.Judge
					},
					Participant={
						Type=ParentType,
						Id=Id
					}
				}
			}.CreateIfValid();
			yield return FramedContactCategoryParticipatingContact;
		}
		
		// The LawClerk input is stored under the Clerk_Name definition. The other four values are
		// paired with the definition names given by the Custom_Contact_ members.
		if(Include_ContactCustomFieldValue.IsEnabled()) {
			(string Name,string Value)[] CustomFieldValues=[
				(CustomFieldDefinitionPacketNames.Clerk_Name,CustomFieldValuePacket.StringValue(Input.Custom_Contact_LawClerk)),
				(Custom_Contact_PartClerk,CustomFieldValuePacket.StringValue(Input.Custom_Contact_PartClerk)),
				(Custom_Contact_MotionDay,CustomFieldValuePacket.StringValue(Input.Custom_Contact_MotionDay)),
				(Custom_Contact_ClericalAllowed,CustomFieldValuePacket.StringValue(Input.Custom_Contact_ClericalAllowed)),
				(Custom_Contact_AppearanceNecessary,CustomFieldValuePacket.StringValue(Input.Custom_Contact_AppearanceNecessary))
			];
			foreach((string Name,string Value) in CustomFieldValues) {
				// The definition id comes from the parent type and the field name, so every
				// judge's value for one field points at the same definition.
				string DefinitionId=GetStaticCustomFieldDefinitionId(ParentType,Name);
				// The id combines the definition id with the judge id, so each judge has at most
				// one value per definition.
				Frame<CustomFieldValuePacket> FramedCustomFieldValue=new Frame<CustomFieldValuePacket>() {
					Original={
						Id=Frame.PrefixId(DefinitionId,Id),
						Value=Value,
						Parent=PolymorphicIds.From(Id,ParentType),
						CustomFieldDefinition={
							Id=DefinitionId
						}
					}
				}.CreateIfValid();
				yield return FramedCustomFieldValue;
			}
		}	
	}
}

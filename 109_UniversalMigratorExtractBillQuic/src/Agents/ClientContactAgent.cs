/*
 * Converts one legacy client contact record into a stream of migration packets: a person contact,
 * a link to its employer client, phone numbers, an email, a postal address, a note and custom
 * field values. Each group is emitted only when its include switch is enabled. Every packet is
 * wrapped with metadata from the source record and the target time zone. Child packets point back
 * to the contact through the id computed first and the contact packet table, and only the contact
 * itself uses Create rather than CreateIfValid.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Extract.BillQuick.Legacy;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Extract.BillQuick.Agents;

internal class ClientContactAgent : Agent<ClientContact, Include_Any>
{
	/// <summary>
	/// Each include is set at construction and readable only by this class and subclasses; each one
	/// gates exactly one packet group below.
	/// </summary>
	public required Include_Contact Include_Contact { init; protected get; }
	public required Include_ContactRelatedContact Include_ContactRelatedContact { init; protected get; }
	public required Include_ContactPhoneNumber Include_ContactPhoneNumber { init; protected get; }
	public required Include_ContactEmailAddress Include_ContactEmailAddress { init; protected get; }
	public required Include_ContactPostalAddress Include_ContactPostalAddress { init; protected get; }
	public required Include_ContactNote Include_ContactNote { init; protected get; }
	public required Include_ContactCustomFieldValue Include_ContactCustomFieldValue { init; protected get; }
	protected override async IAsyncEnumerable<object?> ConvertItemAsync(ClientContact Input, QueryExtractorInputContext InputContext)
	{
		// This one id is the frame id of the contact and the parent reference for every child
		// packet, which is how the children attach to this contact.
		string id = GetClientContactId(Input.Id);
		string contactPacketTable = MigrationDbContextTables.ContactPacket;
		if (Include_Contact.IsEnabled())
		{
			ContactPacketKind kind = ContactPacketKind.Person;
			// Kind is Person even when the company name is used. FullName takes the company when
			// it is not blank, otherwise "LastName FirstName", so Smith and Ann give "Smith Ann".
			yield return AgentHelpers.WithMeta(id.ToFrame(new ContactPacket
			{
				Kind = kind,
				FullName = Input.Company.IsNotBlank() ? Input.Company : $"{Input.LastName} {Input.FirstName}",
				Prefix = Input.Salutation,
				FirstName = Input.FirstName,
				MiddleName = Input.MiddleName,
				LastName = Input.LastName,
				Title = Input.Title,
			}), Input, TargetTimeZone).Create();
		}

		if (Include_ContactRelatedContact.IsEnabled())
		{
			// Both ends live in the contact packet table: the client id is the employer and this
			// contact is the employee.
			string employerId = GetClientId(Input.ClientId);
			yield return AgentHelpers.WithMeta(id.ToFrame(new ContactRelatedEntityPacket
			{
				Parent =
				{
					Type = contactPacketTable,
					Id = employerId,
					Role = ContactRelatedEntityPacketKind.Employer
				},
				Child =
				{
					Type = contactPacketTable,
					Id = id,
					Role = ContactRelatedEntityPacketKind.Employee
				}
			}), Input, TargetTimeZone).CreateIfValid();
		}

		if (Include_ContactPhoneNumber.IsEnabled())
		{
			(int, string, string, AddressPacketLocation, PhoneAddressPacketKind)[] values = [
				(1, Input.Phone_Work, Input.Phone_WorkExtension, AddressPacketLocation.Work, PhoneAddressPacketKind.Phone),
				(2, Input.Phone_Home, string.Empty, AddressPacketLocation.Home, PhoneAddressPacketKind.Phone),
				(3, Input.Phone_Mobile, string.Empty, AddressPacketLocation.Mobile, PhoneAddressPacketKind.Phone),
				(4, Input.Phone_Pager, string.Empty, AddressPacketLocation.Other, PhoneAddressPacketKind.Pager),
				(5, Input.Phone_Fax_Work, string.Empty, AddressPacketLocation.Work, PhoneAddressPacketKind.Fax),
				(6, Input.Phone_Fax_Home, string.Empty, AddressPacketLocation.Home, PhoneAddressPacketKind.Fax),
			];
			// Only the work phone carries an extension; the other slots pass an empty string.
			foreach ((int index, string? phone, string? extension, AddressPacketLocation location, PhoneAddressPacketKind kind) in values)
			{
				// Prefixing the slot index 1 to 6 onto the contact id gives each phone packet its
				// own id, so the six packets from one contact do not collide.
				yield return AgentHelpers.WithMeta(id.PrefixId(index).ToFrame(new PhoneAddressPacket
				{
					Kind = kind,
					Location = location,
					PhoneNumber = phone,
					Extension = extension,
					Parent = PolymorphicIds.From(id, contactPacketTable),
				}), Input, TargetTimeZone).CreateIfValid();
			}
		}

		if (Include_ContactEmailAddress.IsEnabled())
		{
			// A contact has a single email, and it is always filed under the Work location.
			yield return AgentHelpers.WithMeta(id.ToFrame(new EmailAddressPacket
			{
				Location = AddressPacketLocation.Work,
				Value = Input.Email,
				Parent = PolymorphicIds.From(id, contactPacketTable),
			}), Input, TargetTimeZone).CreateIfValid();
		}

		if (Include_ContactPostalAddress.IsEnabled())
		{
			// The two street lines are passed as a list through WithStreets rather than set as
			// members.
			yield return AgentHelpers.WithMeta(id.ToFrame(new PostalAddressPacket
			{
				City = Input.City,
				Region = Input.Region,
				PostalCode = Input.PostalCode,
				Country = Input.Country,
				Parent = PolymorphicIds.From(id, contactPacketTable),
			}).WithStreets([Input.Street1, Input.Street2]), Input, TargetTimeZone).CreateIfValid();
		}

		if (Include_ContactNote.IsEnabled())
		{
			// The memo is read as RTF text.
			yield return AgentHelpers.WithMeta(id.ToFrame(new NotePacket
			{
				Description = TextMember.FromRtf(Input.Memo),
				Parent = PolymorphicIds.From(id, contactPacketTable),
			}), Input, TargetTimeZone).CreateIfValid();
		}

		if (Include_ContactCustomFieldValue.IsEnabled())
		{
			(CustomFieldDefinitionDefault Definition, string? Value)[] values = [
				(CustomFieldDefinitionDefaults.Custom_Contact_Other1, CustomFieldValuePacket.StringValue(Input.Custom_Contact_Other1)),
				(CustomFieldDefinitionDefaults.Custom_Contact_Other2, CustomFieldValuePacket.StringValue(Input.Custom_Contact_Other2)),
				(CustomFieldDefinitionDefaults.Custom_Contact_Other3, CustomFieldValuePacket.StringValue(Input.Custom_Contact_Other3)),
			];
			foreach ((CustomFieldDefinitionDefault cfd, string? value) in values)
			{
				// The definition id comes from the default definition's table and field.
				string cfdId = GetCustomFieldDefinitionId(cfd.Table, cfd.Field);
				// Prefixing the contact id onto the definition id gives each contact its own value
				// id for each definition.
				string cfdValueId = cfdId.PrefixId(id);
				yield return AgentHelpers.WithMeta(cfdValueId.ToFrame(new CustomFieldValuePacket
				{
					Value = value,
					Parent = PolymorphicIds.From(id, contactPacketTable),
					CustomFieldDefinition =
					{
						Id = cfdId,
					},
				}), Input, TargetTimeZone).CreateIfValid();
			}
		}
	}
}

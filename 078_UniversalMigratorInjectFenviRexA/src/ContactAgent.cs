/*
 * Turns one migrated contact frame into a FenviRex contact request and sends it through the
 * default API client. It first builds a person or company request from Input.Final. It then fills
 * in more fields from the four injected row stores, each looked up by the contact's Id and ordered
 * by DisplayOrder. Postal addresses fill the physical and mailing fields, the chosen email and
 * website fill single fields, and phones fill SMS, fax and up to four numbered slots. The API
 * response becomes the returned frame.
 */
using CYNOVIA.FenviRex;
using System.Linq.Expressions;
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

namespace UniversalMigrator.Inject.FenviRex.Agents;

/// <summary>
/// The four row stores must be set at construction, since they are required and every sent item
/// reads all of them.
/// </summary>
internal class ContactAgent : Agent<ContactPacket, long, ContactJson, Include_Contact>
{
	public required ContactPostalAddress_Rows PostalAddresses { protected get; init; }
	public required ContactPhoneAddress_Rows PhoneAddresses { protected get; init; }
	public required ContactEmailAddress_Rows EmailAddresses { protected get; init; }
	public required ContactWebAddress_Rows WebAddresses { protected get; init; }

	/// <summary>
	/// Sends only when a default client exists and Input.Result.Id is blank; otherwise nothing is
	/// sent and the still-null OutputFrame is returned through the null-forgiving operator.
	/// </summary>
	protected override async Task<ContactJson> InjectItemAsync(Frame<ContactPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		ContactRequest? Request = null;
		ContactJson? OutputFrame = null;

		ApiClient? Client = ApiClients.DefaultClient;

		if (Client is not null && Input.Result.Id.IsBlank())
		{
			if (Input.Final.Kind is ContactPacketKind.Person)
			{
				string FirstName = Input.Final.FirstName.AsSingleLine().WithoutDuplicateSpaces();
				string MiddleName = Input.Final.MiddleName.AsSingleLine().WithoutDuplicateSpaces();

				string LastName = Input.Final.LastName.AsSingleLine().WithoutDuplicateSpaces();

				// When there is no name part at all, the placeholder goes into LastName so the
				// request still carries a name.
				if (FirstName.IsBlank() && MiddleName.IsBlank() && LastName.IsBlank())
				{
					LastName = VirtualRecords.UNKNOWN_NAME;
				}

				Request = new()
				{
					IsCompany = false,
					FirstName = FirstName,
					MiddleName = MiddleName,
					LastName = LastName,
					Prefix = Input.Final.Prefix
				};
			}
			else if (Input.Final.Kind is ContactPacketKind.Organization)
			{
				// Takes FullName when it is not blank, and otherwise falls back to the
				// unknown-name placeholder.
				string? CompanyName = new string?[] { Input.Final.FullName, VirtualRecords.UNKNOWN_NAME }.WhereIsNotBlank().Coalesce();

				Request = new()
				{
					IsCompany = true,
					CompanyName = CompanyName
				};
			}
			else
			{
				// Any kind other than Person or Organization ends the item with an exception,
				// which also guarantees that Request is set for the steps below.
				throw StorageAccess.InvalidEnum(Input, Input.Final.Kind,
					e => e.Final.Kind,
					ContactPacketKind.Person,
					ContactPacketKind.Organization);
			}

			// Ordering by DisplayOrder makes the earliest-listed entry win within each preference
			// step.
			LinkedList<Frame<PostalAddressPacket>> PostalAddresses = this.PostalAddresses.ByContact[Input.Id].OrderBy(x => x.Final.DisplayOrder).ToLinkedList();
			{
				// The preference is a Mailing address, then a Work address, then whatever comes
				// first; the secondary address repeats the same search and, when found, goes to
				// the mailing fields.
				Frame<PostalAddressPacket>? PrimaryAddress = PostalAddresses.GetConsumingEnumerableFirst(x => x.Final.Location is AddressPacketLocation.Mailing).FirstOrDefault() ??
					PostalAddresses.GetConsumingEnumerableFirst(x => x.Final.Location is AddressPacketLocation.Work).FirstOrDefault() ??
					PostalAddresses.GetConsumingEnumerableFirst().FirstOrDefault();

				Frame<PostalAddressPacket>? SecondaryAddress = PostalAddresses.GetConsumingEnumerableFirst(x => x.Final.Location is AddressPacketLocation.Mailing).FirstOrDefault() ??
					PostalAddresses.GetConsumingEnumerableFirst(x => x.Final.Location is AddressPacketLocation.Work).FirstOrDefault() ??
					PostalAddresses.GetConsumingEnumerableFirst().FirstOrDefault();

				if (PrimaryAddress is not null)
				{
					Request.PhysicalAddressLine1 = PrimaryAddress.Final.Street1;
					Request.PhysicalAddressLine2 = PrimaryAddress.Final.Street2;
					Request.PhysicalCity = PrimaryAddress.Final.City;
					Request.PhysicalPostCode = PrimaryAddress.Final.PostalCode;
					Request.PhysicalStateProvince = PrimaryAddress.Final.Region;
				}

				if (SecondaryAddress is not null)
				{
					Request.MailingAddressLine1 = SecondaryAddress.Final.Street1;
					Request.MailingAddressLine2 = SecondaryAddress.Final.Street2;
					Request.MailingCity = SecondaryAddress.Final.City;
					Request.MailingPostCode = SecondaryAddress.Final.PostalCode;
					Request.MailingStateProvince = SecondaryAddress.Final.Region;
				}
			}

			LinkedList<Frame<EmailAddressPacket>> EmailAddresses = this.EmailAddresses.ByContact[Input.Id].OrderBy(x => x.Final.DisplayOrder).ToLinkedList();
			{
				Frame<EmailAddressPacket>? SelectedEmail = EmailAddresses.GetConsumingEnumerableFirst(x => x.Final.Location is AddressPacketLocation.Mailing).FirstOrDefault() ??
					EmailAddresses.GetConsumingEnumerableFirst(x => x.Final.Location is AddressPacketLocation.Work).FirstOrDefault() ??
					EmailAddresses.GetConsumingEnumerableFirst().FirstOrDefault();

				// Null-conditional access leaves Email null when no email frame was selected.
				Request.Email = SelectedEmail?.Final?.Value;
			}

			LinkedList<Frame<WebAddressPacket>> WebsiteAddresses = this.WebAddresses.ByContact[Input.Id].OrderBy(x => x.Final.DisplayOrder).ToLinkedList();
			{
				Frame<WebAddressPacket>? SelectedWebsite = WebsiteAddresses.GetConsumingEnumerableFirst(x => x.Final.Location is AddressPacketLocation.Mailing).FirstOrDefault() ??
					WebsiteAddresses.GetConsumingEnumerableFirst(x => x.Final.Location is AddressPacketLocation.Work).FirstOrDefault() ??
					WebsiteAddresses.GetConsumingEnumerableFirst().FirstOrDefault();

				Request.Website = SelectedWebsite?.Final?.Value;
			}

			LinkedList<Frame<PhoneAddressPacket>> PhoneNumbers = this.PhoneAddresses.ByContact[Input.Id].OrderBy(x => x.Final.DisplayOrder).ToLinkedList();
			{
				// SMS takes the first phone whose Location is Mobile, and fax takes the first
				// whose Kind is Fax; each is looked up separately.
				Frame<PhoneAddressPacket>? MobilePhone = PhoneNumbers.GetConsumingEnumerableFirst(x => x.Final.Location is AddressPacketLocation.Mobile).FirstOrDefault();
				Request.Sms = MobilePhone?.Final?.PhoneAndExtension();

				Frame<PhoneAddressPacket>? Fax = PhoneNumbers.GetConsumingEnumerableFirst(x => x.Final.Kind is PhoneAddressPacketKind.Fax).FirstOrDefault();
				Request.Fax = Fax?.Final?.PhoneAndExtension();

				// Only the first four entries of the list are mapped, index 0 to Phone1 through
				// index 3 to Phone4, and any further numbers get no slot.
				foreach ((int Index, Frame<PhoneAddressPacket> Frame) in PhoneNumbers.WithIndexes().Take(4))
				{
					string Phone = Frame.Final.PhoneAndExtension();
					// The label joins Location, Kind and DisplayOrder, so a work fax at display
					// order 3 gives "Work, Fax, 3".
					string PhoneLabel = $"{Frame.Final.Location}, {Frame.Final.Kind}, {Frame.Final.DisplayOrder}";

					switch (Index)
					{
						case 0:
							Request.Phone1Number = Phone;
							Request.Phone1Label = PhoneLabel;
							break;
						case 1:
							Request.Phone2Number = Phone;
							Request.Phone2Label = PhoneLabel;
							break;
						case 2:
							Request.Phone3Number = Phone;
							Request.Phone3Label = PhoneLabel;
							break;
						case 3:
							Request.Phone4Number = Phone;
							Request.Phone4Label = PhoneLabel;
							break;
					}
				}
			}

			// The awaited API result is what this method returns for the item.
			OutputFrame = await Client.Contact.AddAsync(Request).DefaultAwait();
		}

		return OutputFrame!;
	}
}

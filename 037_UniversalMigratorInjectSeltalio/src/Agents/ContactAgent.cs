/*
 * Turns a contact packet into an account record on the remote service and returns the account that
 * comes back. It picks the record type and name fields from the packet's kind, then chooses one
 * email, up to six phone numbers and one website from the contact's related rows, all looked up by
 * the contact's Id. The email and website each come from the row marked primary, or else the one
 * with the lowest DisplayOrder. It upserts the account first, then sends billing and shipping
 * addresses as separate updates against the Id the upsert returned.
 */
using UniversalMigrator.Connectivity.Seltalio.Json;
using UniversalMigrator.Connectivity.SalesForceBase.Json;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.InMemory;

using UniversalMigrator.Agents;
using UniversalMigrator.Agents.Lookups;
using UniversalMigrator.Common.Seltalio.Agents;

namespace UniversalMigrator.Inject.Seltalio.Agents;

/// <summary>
/// Agent that injects one contact packet per call as an account, using the record-type cache and
/// the four row sets set below.
/// </summary>
internal class ContactAgent
	: Agent<ContactPacket, AccountJson, Include_Contact>
{
	/// <summary>
	/// Required init-only dependencies, so each must be supplied when the agent is created; the row
	/// sets are read only by contact Id.
	/// </summary>
	public required RecordTypeApiCache RecordTypes { protected get; init; }
	public required ContactEmailAddress_Rows EmailAddresses { protected get; init; }
	public required ContactPostalAddress_Rows PostalAddresses { protected get; init; }
	public required ContactPhoneAddress_Rows PhoneAddresses { protected get; init; }
	public required ContactWebAddress_Rows WebAddresses { protected get; init; }

	/// <summary>
	/// Builds and upserts the account for Input.Result.Id, then attaches postal addresses; the
	/// address step depends on the Id in the upsert result.
	/// </summary>
	protected override async Task<AccountJson> InjectItemAsync(Frame<ContactPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		AccountJson? accountJson = null;

		// With no client available nothing is sent, and the method falls through to return
		// accountJson unchanged.
		var apiClient = ApiClients.BestOrAny([Input]);
		if (apiClient is not null)
		{
			//find record type from packet type
			var recordTypeId = (string?)null;
			var firstNameCommand = "";
			var lastNameCommand = "";
			var fullNameCommand = "";
			{
				_ = Input.Final.ReferenceCode;

				// Only a Person fills first and last name; any other kind keeps both as empty
				// strings and sends just the computed full name.
				if (Input.Final.Kind == ContactPacketKind.Person)
				{
					// If the cache has no matching record type, the null-conditional leaves
					// recordTypeId null and the command carries no record type.
					recordTypeId = RecordTypes.Item_Account_Individual?.Id;
					firstNameCommand = Input.Final.FirstName;
					lastNameCommand = Input.Final.LastName;
					fullNameCommand = Input.Final.FullName_Computed();
				}
				else
				{
					recordTypeId = RecordTypes.Item_Account_Business?.Id;
					fullNameCommand = Input.Final.FullName_Computed();
				}
			}

			//find email packet
			var emailAddress = EmailAddresses.ByContact[Input.Id]
				.OrderByDescending(x => x.Final.IsPrimary)
				.ThenBy(x => x.Final.DisplayOrder)
				.FirstOrDefault()?.Final
				?.Value;

			//find phone packets
			var accountBusinessPhone = (string?)null;
			var accountBusinessFax = (string?)null;
			var personMobilePhone = (string?)null;
			var personHomePhone = (string?)null;
			var personOtherPhone = (string?)null;
			var personWorkPhone = (string?)null;
			{
				// Phones sort by Kind, then DisplayOrder, so within each kind the lowest
				// DisplayOrder is offered first.
				var phoneAddressPackets = PhoneAddresses.ByContact[Input.Id]
					.OrderBy(x => x.Final.Kind)
					.ThenBy(x => x.Final.DisplayOrder)
					.ToList();

				// The first pass matches each field to a specific kind and location. Business
				// phone and work phone use the same Work filter, and business phone is asked
				// first, so it gets the first Work match.
				if (accountBusinessPhone.IsBlank()) accountBusinessPhone = phoneAddressPackets.GetConsumingEnumerableFirst(x => x.Final.Kind == PhoneAddressPacketKind.Phone && x.Final.Location == AddressPacketLocation.Work).FirstOrDefault()?.Final?.PhoneAndExtension();
				if (accountBusinessFax.IsBlank()) accountBusinessFax = phoneAddressPackets.GetConsumingEnumerableFirst(x => x.Final.Kind == PhoneAddressPacketKind.Fax).FirstOrDefault()?.Final?.PhoneAndExtension();
				if (personMobilePhone.IsBlank()) personMobilePhone = phoneAddressPackets.GetConsumingEnumerableFirst(x => x.Final.Kind == PhoneAddressPacketKind.Phone && x.Final.Location == AddressPacketLocation.Mobile).FirstOrDefault()?.Final?.PhoneAndExtension();
				if (personWorkPhone.IsBlank()) personWorkPhone = phoneAddressPackets.GetConsumingEnumerableFirst(x => x.Final.Kind == PhoneAddressPacketKind.Phone && x.Final.Location == AddressPacketLocation.Work).FirstOrDefault()?.Final?.PhoneAndExtension();
				if (personHomePhone.IsBlank()) personHomePhone = phoneAddressPackets.GetConsumingEnumerableFirst(x => x.Final.Kind == PhoneAddressPacketKind.Phone && x.Final.Location == AddressPacketLocation.Home).FirstOrDefault()?.Final?.PhoneAndExtension();
				if (personOtherPhone.IsBlank()) personOtherPhone = phoneAddressPackets.GetConsumingEnumerableFirst(x => x.Final.Kind == PhoneAddressPacketKind.Phone && x.Final.Location == AddressPacketLocation.Other).FirstOrDefault()?.Final?.PhoneAndExtension();

				// The second pass runs in the same field order, with no filter, for any field the
				// first pass left blank.
				if (accountBusinessPhone.IsBlank()) accountBusinessPhone = phoneAddressPackets.GetConsumingEnumerableFirst().FirstOrDefault()?.Final?.PhoneAndExtension();
				if (accountBusinessFax.IsBlank()) accountBusinessFax = phoneAddressPackets.GetConsumingEnumerableFirst().FirstOrDefault()?.Final?.PhoneAndExtension();
				if (personMobilePhone.IsBlank()) personMobilePhone = phoneAddressPackets.GetConsumingEnumerableFirst().FirstOrDefault()?.Final?.PhoneAndExtension();
				if (personWorkPhone.IsBlank()) personWorkPhone = phoneAddressPackets.GetConsumingEnumerableFirst().FirstOrDefault()?.Final?.PhoneAndExtension();
				if (personHomePhone.IsBlank()) personHomePhone = phoneAddressPackets.GetConsumingEnumerableFirst().FirstOrDefault()?.Final?.PhoneAndExtension();
				if (personOtherPhone.IsBlank()) personOtherPhone = phoneAddressPackets.GetConsumingEnumerableFirst().FirstOrDefault()?.Final?.PhoneAndExtension();
			}

			//find web packet
			var webAddress = WebAddresses.ByContact[Input.Id]
				.OrderByDescending(x => x.Final.IsPrimary)
				.ThenBy(x => x.Final.DisplayOrder)
				.FirstOrDefault()?.Final
				?.Value;

			{
				//build command
				var commandFinal = new AccountCommand()
				{
					RecordTypeId = recordTypeId,

					//name
					seltalio_pm__First_Name__c = firstNameCommand,
					seltalio_pm__Last_Name__c = lastNameCommand,
					Name = fullNameCommand,

					//fax stuff
					Fax = accountBusinessFax,

					//phone stuff
					seltalio_pm__Phone_Mobile__c = personMobilePhone,
					Phone = accountBusinessPhone,
					seltalio_pm__Phone_Home__c = personHomePhone,
					seltalio_pm__Phone_Other__c = personOtherPhone,
					seltalio_pm__Phone_Work__c = personWorkPhone,

					//contact info
					seltalio_pm__Email__c = emailAddress,
					Website = webAddress,
				};

				//await!
				accountJson = await apiClient.Account.UpsertDynamicAsync(Input.Result.Id, commandFinal).DefaultAwait();
			}

			//find postal packets
			{
				// Postal rows sort by Location, then DisplayOrder, before billing and shipping are
				// chosen.
				var postalPackets = PostalAddresses.ByContact[Input.Id]
					.OrderBy(x => x.Final.Location)
					.ThenBy(x => x.Final.DisplayOrder)
					.ToList();

				var postalPacket1 = (Frame<PostalAddressPacket>?)null;
				var postalPacket2 = (Frame<PostalAddressPacket>?)null;

				// Billing looks only for a Work address. Shipping tries Work and then any row.
				postalPacket1 ??= postalPackets.GetConsumingEnumerableFirst(x => x.Final.Location == AddressPacketLocation.Work).FirstOrDefault();
				postalPacket2 ??= postalPackets.GetConsumingEnumerableFirst(x => x.Final.Location == AddressPacketLocation.Work).FirstOrDefault();
				postalPacket2 ??= postalPackets.GetConsumingEnumerableFirst().FirstOrDefault();

				// If billing found nothing, it takes the shipping choice. A contact with only one
				// Home address therefore sends that address as both billing and shipping.
				postalPacket1 ??= postalPacket2;

				//build addresses
				var commandAddresses = new List<object>();

				// Each chosen packet adds one update: billing for the first, shipping for the
				// second.
				if (postalPacket1 is not null)
				{
					var commandAddress = ToCommand(postalPacket1.Final).ToBillingAddress();
					commandAddresses.Add(commandAddress);
				}

				if (postalPacket2 is not null)
				{
					var commandAddress = ToCommand(postalPacket2.Final).ToShippingAddress();
					commandAddresses.Add(commandAddress);
				}

				//await!
				if (accountJson?.Id.IsNotBlank() == true)
				{
					// Each address is its own update call, so billing and shipping are sent one
					// after the other.
					foreach (var commandAddress in commandAddresses)
					{
						try
						{
							await apiClient.Account.UpdateFullAsync(accountJson.Id, commandAddress).DefaultAwait();
						}
						catch (Exception ex)
						{
							// A failed address update is dropped, so the loop moves on to the next
							// address and the upserted account is still returned.
							ex.Ignore();
						}
					}
				}
			}
		}

		// When no client was available, accountJson is still null at this point.
		return accountJson!;
	}

	/// <summary>
	/// Maps only City, Country, Region (as State), PostalCode and Street1 (as Street); other postal
	/// fields are not sent.
	/// </summary>
	private AddressCommand ToCommand(PostalAddressPacket Input)
	{
		return new AddressCommand()
		{
			City = Input.City,
			Country = Input.Country,
			State = Input.Region,
			PostalCode = Input.PostalCode,
			Street = Input.Street1,
		};
	}
}

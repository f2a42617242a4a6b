namespace UniversalMigrator.Inject.Galnonix.Agents;

using System.Collections.Immutable;
using System.Runtime.InteropServices;
using UniversalMigrator.Agents;
using UniversalMigrator.Common.Galnonix.Agents;
using UniversalMigrator.Connectivity.Galnonix;
using UniversalMigrator.Storage;

using UniversalMigrator.Storage.InMemory;

/// <summary>
/// Represents a contact migration agent responsible for injecting contact records into a target system.
/// </summary>
/// <remarks><c>ContactAgent</c> extends the functionality of <c>Agent</c> to convert contacts together with
/// their postal addresses, phone numbers, email, web and messenger addresses for legacy-to-modern system
/// data transfer. Thread safety depends on the underlying <c>Agent</c> specializations.</remarks>
internal class ContactAgent : Agent<ContactPacket, string, ContactJson, Include_Contact>
{
	public required BillingGroupApiCache_Default BillingGroupApiCache_Default { protected get; init; }
	public required CaseFileGroupApiCache_Default CaseFileGroupApiCache_Default { protected get; init; }
	public required TaxGroupApiCache_Exempt TaxGroupApiCache_Exempt { protected get; init; }
	public required InterestGroupApiCache_Default InterestGroupApiCache_Default { protected get; init; }

	public required ContactPostalAddress_Rows PostalAddresses { protected get; init; }
	public required ContactPhoneAddress_Rows PhoneAddresses { protected get; init; }
	public required ContactEmailAddress_Rows EmailAddresses { protected get; init; }
	public required ContactWebAddress_Rows WebAddresses { protected get; init; }
	public required ContactMessengerAddresss_Rows MessengerAddresses { protected get; init; }

	private AddressJson CreateDefaultAddress(Frame<ContactPacket> Input)
	{
		// Builds the name-only primary address. Its name fields are later copied onto every postal
		// address, so the contact's name appears on all of its addresses.
		AddressJson DefaultAddress;
		//	For individuals, create an address using the person's name.
		DefaultAddress = !(Input.Final.Kind != ContactPacketKind.Person)
			//	Create a person's address using their name information.
			? new AddressJson()
			{
			    First = Input.Final.FirstName ?? string.Empty,
			    Middle = Input.Final.MiddleName ?? string.Empty,
			    Last = Input.Final.LastName ?? string.Empty,
			    CompanyOrIndividual = AddressTypes.Individual
			}
			//	Create a company's address using their name.
			: new AddressJson()
			{
			    Company = Input.Final.FullName ?? string.Empty,
			    CompanyOrIndividual = AddressTypes.Company
			};

		//	Set all the other default values for the contact's address.
		DefaultAddress = DefaultAddress with
		{
		    AddressCategory = AddressCategory.Primary,
		    AddressUsage = AddressUsage.Primary,
		    AddressType = DefaultAddress.CompanyOrIndividual
		};

		//	Don't be mean: Did the source system not record a contact name at all?
		if (new[] { DefaultAddress.First, DefaultAddress.Middle, DefaultAddress.Last, DefaultAddress.Company }
		   .WhereIsNotBlank().Any() is false)
		{
			//	Give them a name.
			DefaultAddress = DefaultAddress with
			{
			    Company = "[Unknown]"
			};
		}

		//	Return our contact's default address.
		return DefaultAddress;
	}

	protected ImmutableList<AddressJson> Convert(IEnumerable<Frame<PostalAddressPacket>> Input)
	{
		//	Convert all of the postal addresses related to this contact.
		return [.. Input.Select(x =>
		{
		    // Each postal row maps to exactly one secondary address, so the count and order of the
		    // source rows are preserved.
		    return Convert(x);
		})];
	}

	protected AddressJson Convert(Frame<PostalAddressPacket> Input)
	{
		//	Create an address for the contact using the postal address packet.
		return new AddressJson()
		{
			AddressCategory = AddressCategory.Secondary,
			AddressUsage = AddressUsage.Additional,
			Address1 = Input.Final.Street1 ?? string.Empty,
			Address2 = Input.Final.Street2 ?? string.Empty,
			City = Input.Final.City ?? string.Empty,
			State = Input.Final.Region ?? string.Empty,
			Zip = Input.Final.PostalCode ?? string.Empty,
			Country = Input.Final.Country ?? string.Empty
		};
	}

	/// <inheritdoc/>
	protected override async Task<ContactJson?> InjectItemAsync(Frame<ContactPacket> Input, ConcurrentInjectorAgent9Context Context)
	{
		//	Return nothing if we can't find an API client to accept the request.
		ContactJson? Record;
		// All four default setting groups must already be cached with a non-null Id, and an API
		// client must be available. If any of them is missing, the contact is skipped and null is
		// returned rather than being injected with partial settings.
		if (ApiClients.BestOrDefault([Input]) is not null
		   and ApiClient TargetClient
		   && BillingGroupApiCache_Default.Value?.Id is not null and string DefaultBillingSettings
		   && CaseFileGroupApiCache_Default.Value?.Id is not null and string DefaultCasefileSettings
		   && TaxGroupApiCache_Exempt.Value?.Id is not null and string DefaultTaxSettings
		   && InterestGroupApiCache_Default.Value?.Id is not null and string DefaultInterestSettings)
		{
			//	Create our default address.
			AddressJson DefaultAddress = CreateDefaultAddress(Input);

			//	Get the next contact number to use for the contact.
			string FigoContactId = string.Empty;
			// A contact number computed from the source record takes precedence. The API is asked
			// for the next display number only when no number could be computed, which saves a
			// round trip for contacts that already have a reference code.
			string FigoContactNumber = MigrationHelpers.ReferenceCode_Computed(Input.Final, Input.Id);
			if (FigoContactNumber.IsBlank() is true)
			{
				//	Get the next display number from the API.
				ContactJson? ContactNumber = await TargetClient.Contact.GetNextDisplayNumberAsync().DefaultAwait();
				// The display-number response also carries an Id, and that Id is sent as the
				// contact Id. When a computed number is used instead, the Id stays empty; if the
				// response is null, both values fall back to empty strings.
				FigoContactNumber = ContactNumber?.ContactNumber ?? string.Empty;
				FigoContactId = ContactNumber?.Id ?? string.Empty;
			}

			//	Get the contact's addresses.
			ImmutableList<AddressJson> Addresses = Convert(PostalAddresses.ByContact[Input.Id]);
			// PostalAddresses.ByContact is indexed by contact id and yields a sequence; when the
			// contact has no postal rows the list is empty and the name-only default address
			// becomes the sole address, so every contact is always sent with at least one address.
			if (Addresses is { Count: 0 })
			{
				//	Didn't have an address.  Create one.
				Addresses = ImmutableList.Create(DefaultAddress);
			}
			else
			{
				//	Use the first indexed address (it's the primary) and append the default address to the list.
				AddressJson Primary = Addresses.First() with
				{
				    //	Force these to match the default address.
				    AddressCategory = DefaultAddress.AddressCategory,
				    AddressUsage = DefaultAddress.AddressUsage
				};
				// The primary address goes first and the remaining addresses follow in their
				// original order. With three postal rows the result is still three addresses: the
				// first is promoted to Primary and the other two stay Additional.
				List<AddressJson> AddressList =
				[
				    Primary,
				    .. Addresses.Skip(1)
				];
				
				//	Convert back to Immutable.
				Addresses = [.. CollectionsMarshal.AsSpan(AddressList)];
			}

			//	Overwrite the default name for this address with the contact's actual name.
			Addresses = [.. Addresses.Select(x => new
			    {
			        x,
			        v = x with
			        {
			            //	Copy name-related fields.
			            CompanyOrIndividual = DefaultAddress.CompanyOrIndividual,
			            First = DefaultAddress.First,
			            Middle = DefaultAddress.Middle,
			            Last = DefaultAddress.Last,
			            Company = DefaultAddress.Company
			        }
			    }).Select(v => v.v)];

			//	Create any phone or email records we know about as phone records in Galnonix.
			ImmutableList<PhoneJson> ContactNumbers =
			    Convert(
			        PhoneAddresses.ByContact[Input.Id],
			        EmailAddresses.ByContact[Input.Id],
			        WebAddresses.ByContact[Input.Id],
			        MessengerAddresses.ByContact[Input.Id]
			    );

			//	Inject the contact record.
			Record =
			await TargetClient.Contact.GetOrAddAsync(new ContactJson()
			{
			    Id = FigoContactId,
			    Status = 3,
			    Language = "EN",
			    ExternalId = Input.Id ?? string.Empty,
			    Addresses = Addresses,
			    Phones = ContactNumbers,
			    ContactNumber = FigoContactNumber,
			    DefaultBillingSettings = DefaultBillingSettings,
			    DefaultCasefileSettings = DefaultCasefileSettings,
			    DefaultInterestSettings = DefaultInterestSettings,
			    DefaultTaxSettings = DefaultTaxSettings,
			    ActivityStatus = ActivityStatus.Active,
			    VendorActive = AddressCategory.Secondary,
			    VendorGLId = Keys.None
			}).DefaultAwait();
		}
		else
		{
			//	We couldn't find an API client or the default settings.  We can't inject this contact.
			Record = null;
		}

		//	Return the resulting object.
		return Record;
	}

	/// <summary>
	/// Phones, e-mails, websites and messenger handles are all stored as phone records, each
	/// distinguished by its PhoneType. The groups are concatenated in a fixed order: phones, then
	/// e-mails, then websites, then messenger handles.
	/// </summary>
	private ImmutableList<PhoneJson> Convert
	(IEnumerable<Frame<PhoneAddressPacket>> PhoneNumbers,
	 IEnumerable<Frame<EmailAddressPacket>> EmailAddresses,
	 IEnumerable<Frame<WebAddressPacket>> WebAddresses,
	 IEnumerable<Frame<SocialAddressPacket>> ImAddresses)
	{
		//	Pack all of the phone and email addresses into a single list.
		ImmutableList<PhoneJson> All = [.. Convert(PhoneNumbers), .. Convert(EmailAddresses), .. Convert(WebAddresses), .. Convert(ImAddresses)];
		return All;
	}

	private ImmutableList<PhoneJson> Convert(IEnumerable<Frame<PhoneAddressPacket>> Values)
	{
		//	Pack all of the addresses
		return [.. Values.Select(x =>
		{
		    return Convert(x);
		})];
	}

	private ImmutableList<PhoneJson> Convert(IEnumerable<Frame<EmailAddressPacket>> Values)
	{
		//	Pack all of the addresses
		return [.. Values.Select(x =>
		{
		    return Convert(x);
		})];
	}

	private ImmutableList<PhoneJson> Convert(IEnumerable<Frame<WebAddressPacket>> Values)
	{
		//	Pack all of the addresses
		return [.. Values.Select(x =>
		{
		    return Convert(x);
		})];
	}

	private ImmutableList<PhoneJson> Convert(IEnumerable<Frame<SocialAddressPacket>> Values)
	{
		//	Pack all of the addresses
		return [.. Values.Select(x =>
		{
		    return Convert(x);
		})];
	}

	private PhoneJson Convert(Frame<PhoneAddressPacket> Input)
	{
		//	Get our phone type.
		string PhoneType = PhoneTypes.Other;
		// Fax takes precedence over location, so a work fax is typed as Fax. Any location that is
		// not matched falls back to Other.
		if (Input.Final.Kind == PhoneAddressPacketKind.Fax) { PhoneType = PhoneTypes.Fax; }
		else if (Input.Final.Location == AddressPacketLocation.Work) { PhoneType = PhoneTypes.Work; }
		else if (Input.Final.Location == AddressPacketLocation.Home) { PhoneType = PhoneTypes.Home; }
		else if (Input.Final.Location == AddressPacketLocation.Mobile) { PhoneType = PhoneTypes.WorkMobile; }

		//	Create a phone record for this address.
		return new PhoneJson()
		{
		    Value = Input.Final.PhoneAndExtension(),
		    PhoneType = PhoneType
		};
	}
	private PhoneJson Convert(Frame<EmailAddressPacket> Input)
	{
		//	Get our phone type.
		string PhoneType = PhoneTypes.OtherEmail;
		// Any location other than Work or Home is typed as OtherEmail.
		if (Input.Final.Location == AddressPacketLocation.Work) { PhoneType = PhoneTypes.WorkEmail; }
		else if (Input.Final.Location == AddressPacketLocation.Home) { PhoneType = PhoneTypes.HomeEmail; }

		//	Create a phone record for thias address.
		return new PhoneJson()
		{
		    Value = Input.Final.Value,
		    PhoneType = PhoneType
		};
	}
	private PhoneJson Convert(Frame<WebAddressPacket> Input)
	{
		//	Create a phone record for this address.
		string PhoneType = PhoneTypes.Website;
		return new PhoneJson()
		{
		    Value = Input.Final.Value,
		    PhoneType = PhoneType
		};
	}
	/// <summary>
	/// The messenger platform is placed in Description, because the record's Value holds only the
	/// alias.
	/// </summary>
	private PhoneJson Convert(Frame<SocialAddressPacket> Input)
	{
		//	Create a phone record for this address.
		string PhoneType = PhoneTypes.Messaging;
		return new PhoneJson()
		{
		    Value = Input.Final.Alias,
		    Description = Input.Final.Platform,
		    PhoneType = PhoneType
		};
	}
}

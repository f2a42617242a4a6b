using System;
using System.Collections.Immutable;
using UniversalMigrator.Connectivity.FirmCentral.Contacts.Details;

namespace UniversalMigrator.Connectivity.FirmCentral.Contacts.Many;

/// <summary>
/// JSON DTO for FirmCentral contact from the "get many" endpoint.
/// </summary>
public record ContactJson
	: JsonBase,
	  IHasId<string>
{
	/// <inheritdoc />
	public string? Id
	{
		// Nullable even though IHasId exposes it, since every property here stays null when its
		// field is absent from the payload; callers that key on the ID must handle null.
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes a value indicating whether the contact is public.
	/// </summary>
	public bool? IsPublic
	{
		// Every flag is a nullable bool, so null means "not sent", which differs from false; don't
		// collapse the three states when mapping.
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the contact type.
	/// </summary>
	public ContactType? ContactType
	{
		// This typed value is the one the debugger display shows; the free-text Type beside it is
		// kept as received and is not shown there.
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the type.
	/// </summary>
	public string? Type
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the prefix.
	/// </summary>
	public string? Prefix
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the first name.
	/// </summary>
	public string? FirstName
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the middle name.
	/// </summary>
	public string? MiddleName
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the last name.
	/// </summary>
	public string? LastName
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the suffix.
	/// </summary>
	public string? Suffix
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the job title.
	/// </summary>
	public string? JobTitle
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the business name.
	/// </summary>
	public string? BusinessName
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the primary contact.
	/// </summary>
	public string? PrimaryContact
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the primary contact ID.
	/// </summary>
	public string? PrimaryContactId
	{
		// This ID is kept apart from the display text in PrimaryContact; nothing here checks that
		// the two agree.
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the phone type.
	/// </summary>
	public string? PhoneType
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the phone number.
	/// </summary>
	public string? PhoneNumber
	{
		// These single phone, e-mail and address fields sit alongside the collections below; the
		// record keeps both forms without reconciling them.
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the email address.
	/// </summary>
	public string? EmailAddress
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the address type.
	/// </summary>
	public string? AddressType
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the address line 1.
	/// </summary>
	public string? AddressLine1
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the address line 2.
	/// </summary>
	public string? AddressLine2
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the address line 3.
	/// </summary>
	public string? AddressLine3
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the city.
	/// </summary>
	public string? City
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the state.
	/// </summary>
	public string? State
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the ZIP code.
	/// </summary>
	public string? Zip
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the country.
	/// </summary>
	public string? Country
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the preferred name.
	/// </summary>
	public string? PreferredName
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes a value indicating whether this is a client.
	/// </summary>
	public bool? IsClient
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes a value indicating whether this is a CPA user.
	/// </summary>
	public bool? IsCpaUser
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes a value indicating whether this is an active CPA user.
	/// </summary>
	public bool? IsCpaUserActive
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the legacy client ID.
	/// </summary>
	public string? LegacyClientId
	{
		// The legacy ID and ClientId are independent strings; either, both or neither may be
		// present.
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the client ID.
	/// </summary>
	public string? ClientId
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the roles.
	/// </summary>
	public ImmutableArray<string>? Roles
	{
		// The array is nullable so a field missing from the payload reads as null rather than as a
		// default ImmutableArray, which throws on enumeration; check HasValue before use, and
		// expect an empty array to be distinct from null.
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the email addresses.
	/// </summary>
	public ImmutableArray<EmailAddressJson>? Emails
	{
		// Like Roles, null here means the field was absent, while an empty array means the contact
		// has no entries.
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the phone numbers.
	/// </summary>
	public ImmutableArray<PhoneNumberJson>? PhoneNumbers
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the addresses.
	/// </summary>
	public ImmutableArray<AddressJson>? Addresses
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the employer.
	/// </summary>
	public string? Employer
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the partner name.
	/// </summary>
	public string? PartnerName
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the doing business as name.
	/// </summary>
	public string? DoingBusinessAs
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes a value indicating whether this is an internal firm user.
	/// </summary>
	public bool? IsInternalFirmUser
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the DataRoom Prism GUID.
	/// </summary>
	public string? DataRoomPrismGuid
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes a value indicating whether access has been revoked.
	/// </summary>
	public bool? RevokedAccess
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes the county.
	/// </summary>
	public string? County
	{
		get;
		init;
	}

	/// <summary>
	/// Gets or initializes a value indicating whether this contact is active.
	/// </summary>
	public bool? Active
	{
		// Init-only like the rest, so a changed copy needs a with expression, which leaves the
		// original record untouched.
		get;
		init;
	}

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Id.Add(Id)
			.Type.Add((object?)ContactType)
			.Data.Add(new[] { FirstName, MiddleName, LastName, Employer, BusinessName });

}

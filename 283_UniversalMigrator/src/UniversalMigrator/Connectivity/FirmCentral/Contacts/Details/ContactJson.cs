/*
 * An immutable record that models a contact's JSON with nullable init-only properties and inherits
 * common JSON behaviour from JsonBase. The constructor seeds several collections and one string
 * with empty values, so a contact built without them starts empty rather than null. The debugger
 * display extends the base builder with the identifier, the contact type and the name parts.
 */
using System;
using System.Collections.Immutable;
using System.Text.Json.Serialization;

namespace UniversalMigrator.Connectivity.FirmCentral.Contacts.Details;

public record ContactJson: JsonBase
{
	/// <summary>
	/// Property initializers and a System.Text.Json deserializer using this constructor assign
	/// after it runs, so a field absent from the input keeps its empty value. An explicit JSON null
	/// still overwrites it, because the properties are declared nullable.
	/// </summary>
	public ContactJson()
	{
		PhoneNumbers = ImmutableList<PhoneNumberJson>.Empty;
		EmailAddresses = ImmutableList<EmailAddressJson>.Empty;
		Addresses = ImmutableList<AddressJson>.Empty;
		FieldDisplayRules = ImmutableList<FieldDisplayRuleJson>.Empty;
		// This date is kept as a string, not a parsed date, so it starts empty rather than null.
		ClientStatusModifiedDate = string.Empty;
		// The elements are untyped objects, so their shape is not modeled here.
		VendorDefaultDistributions = ImmutableList<object>.Empty;
	}

	public string? Id { get; init; }
	public bool? IsPrivate { get; init; }
	public bool? Active { get; init; }
	public ContactType? ContactType { get; init; }
	public string? SendBy { get; init; }
	public AddressJson? BillingAddress { get; init; }
	/// <summary>
	/// Properties typed object take whatever the deserializer produces; with System.Text.Json that
	/// is a JsonElement rather than a typed model.
	/// </summary>
	public object? InvoiceMessage { get; init; }
	public bool? UsePrimaryEmail { get; init; }
	public bool? UsePrimaryAddress { get; init; }
	public string? BillingEmail { get; init; }
	public bool? IsClient { get; init; }
	public bool? IsCpaUser { get; init; }
	public bool? IsCpaUserActive { get; init; }
	public bool? IsNonClient { get; init; }
	public bool? IsProspectiveClient { get; init; }
	public bool? IsAssociatedToUser { get; init; }
	public bool? IsExternal { get; init; }
	public bool? IsInternal { get; init; }
	public bool? IsAttorney { get; init; }
	public bool? IsJudge { get; init; }
	public bool? IsVendor { get; init; }
	public bool? IsExpert { get; init; }
	public string? Website { get; init; }
	public string? Note { get; init; }
	public string? ReferredBy { get; init; }
	public string? LegacyClientId { get; init; }
	public string? ClientId { get; init; }
	public object? PracticeArea { get; init; }
	public ImmutableList<PhoneNumberJson>? PhoneNumbers { get; init; }
	public ImmutableList<EmailAddressJson>? EmailAddresses { get; init; }
	public ImmutableList<AddressJson>? Addresses { get; init; }
	public ImmutableList<FieldDisplayRuleJson>? FieldDisplayRules { get; init; }
	public object? UserClientRates { get; init; }
	public LocalDateJson? LocalDate { get; init; }
	public string? Prefix { get; init; }
	public string? FirstName { get; init; }
	public string? MiddleName { get; init; }
	public string? LastName { get; init; }
	public string? Suffix { get; init; }
	public bool? Trashed { get; init; }
	public bool? Hidden { get; init; }
	public string? PreferredName { get; init; }
	public object? Employer { get; init; }
	public string? JobTitle { get; init; }
	public string? PartnerName { get; init; }
	public string? BusinessName { get; init; }
	public string? DoingBusinessAs { get; init; }
	public object? PrimaryContact { get; init; }
	public object? PrimaryContactId { get; init; }
	public ValidationJson? Validators { get; init; }
	/// <summary>
	/// A nullable ImmutableArray lets null mean the field was missing, which is distinct from a
	/// present but empty array.
	/// </summary>
	public ImmutableArray<string>? Roles { get; init; }
	public ImmutableArray<string>? ValidatedPersonFields { get; init; }
	public ImmutableArray<string>? ValidatedOrganizationFields { get; init; }
	public object? EbillityId { get; init; }
	public object? ProspectManagerId { get; init; }
	public string? OriginatingSystem { get; init; }
	public string? OriginatingAttorneyId { get; init; }
	public string? OriginatingAttorneyName { get; init; }
	public ImmutableArray<object>? ExternalReferences { get; init; }
	public ImmutableArray<CustomFieldValueJson>? CustomFieldData { get; init; }
	public string? ClientStatusModifiedDate { get; init; }
	public ModifiedByJson? ClientStatusModifiedBy { get; init; }
	public bool? IsLinkedToQuickBooks { get; init; }
	public object? Accounts { get; init; }
	/// <summary>
	/// The vendor status is stored as a raw number, with no mapping to named values.
	/// </summary>
	public long? VendorStatus { get; init; }
	public object? VendorPaymentMethod { get; init; }
	public object? VendorPaymentTerm { get; init; }
	public bool? VendorIs1099 { get; init; }
	public ImmutableList<object>? VendorDefaultDistributions { get; init; }
	public object? VendorTaxId { get; init; }
	public bool? VendorHasPayablesOrChecks { get; init; }
	public decimal? OriginationPercentage { get; init; }

	/// <summary>
	/// The base builder's output is extended in a chain; all four name parts are passed whether the
	/// contact is a person or an organization.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).
			Id.Add(Id).
			Type.Add(ContactType).
			Data.Add([FirstName, MiddleName, LastName, BusinessName]);
	}
}

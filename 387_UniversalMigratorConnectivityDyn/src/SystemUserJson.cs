/*
 * Describes a system user as read from or written to JSON with System.Text.Json, adding name,
 * contact, status and two address blocks to the fields inherited from PrincipalJson. As a record
 * with init-only properties, each instance is fixed once built, and value equality also compares
 * the inherited members.
 */
namespace UniversalMigrator.Connectivity.DynamicsBase;

public record SystemUserJson : PrincipalJson
{
	/// <summary>
	/// Overridden only to attach a JSON name: the value is read from the SystemUserId key but
	/// stored in the base property, so code typed as PrincipalJson sees the same identifier.
	/// </summary>
	[System.Text.Json.Serialization.JsonPropertyName("SystemUserId")]
	public override string? Id
	{
		get => base.Id;
		init => base.Id = value;
	}

	public string? WindowsLiveId
	{
		get;
		init;
	}

	/// <summary>
	/// CalendarId and BusinessUnitId need explicit names because their keys are underscore-wrapped
	/// _value forms. Properties without an attribute bind to a key spelled like the property under
	/// default options.
	/// </summary>
	[System.Text.Json.Serialization.JsonPropertyName("_calendarid_value")]
	public string? CalendarId
	{
		get;
		init;
	}

	[System.Text.Json.Serialization.JsonPropertyName("_businessunitid_value")]
	public string? BusinessUnitId
	{
		get;
		init;
	}

	public string? OrganizationId
	{
		get;
		init;
	}

	public string? ApplicationId
	{
		get;
		init;
	}

	public string? ApplicationIdUri
	{
		get;
		init;
	}

	public string? JobTitle
	{
		get;
		init;
	}

	public string? Salutation
	{
		get;
		init;
	}

	public string? FullName
	{
		get;
		init;
	}

	public string? FirstName
	{
		get;
		init;
	}

	public string? LastName
	{
		get;
		init;
	}

	public string? MiddleName
	{
		get;
		init;
	}

	public string? DomainName
	{
		get;
		init;
	}

	public string? EmployeeId
	{
		get;
		init;
	}

	public string? GovernmentId
	{
		get;
		init;
	}

	public string? HomePhone
	{
		get;
		init;
	}

	public string? MobilePhone
	{
		get;
		init;
	}

	public string? SharepointEmailAddress
	{
		get;
		init;
	}

	public string? YammerEmailAddress
	{
		get;
		init;
	}

	public string? PersonalEmailAddress
	{
		get;
		init;
	}

	public string? InternalEmailAddress
	{
		get;
		init;
	}

	/// <summary>
	/// Non-nullable, so a missing key leaves it false, while a JSON null here fails
	/// deserialization.
	/// </summary>
	public bool IsDisabled
	{
		get;
		init;
	}

	public string? DisabledReason
	{
		get;
		init;
	}

	/// <summary>
	/// First of two parallel blocks of fifteen address fields; Address2 repeats them, so keep both
	/// aligned.
	/// </summary>
	public string? Address1_AddressId
	{
		get;
		init;
	}

	public string? Address1_Name
	{
		get;
		init;
	}

	public string? Address1_Line1
	{
		get;
		init;
	}

	public string? Address1_Line2
	{
		get;
		init;
	}

	public string? Address1_Line3
	{
		get;
		init;
	}

	public string? Address1_PostOfficeBox
	{
		get;
		init;
	}

	public string? Address1_City
	{
		get;
		init;
	}

	public string? Address1_County
	{
		get;
		init;
	}

	public string? Address1_StateOrProvince
	{
		get;
		init;
	}

	public string? Address1_PostalCode
	{
		get;
		init;
	}

	public string? Address1_Country
	{
		get;
		init;
	}

	public string? Address1_Telephone1
	{
		get;
		init;
	}

	public string? Address1_Telephone2
	{
		get;
		init;
	}

	public string? Address1_Telephone3
	{
		get;
		init;
	}

	public string? Address1_Fax
	{
		get;
		init;
	}

	/// <summary>
	/// No attribute renames these, so the JSON keys keep the Address2_ prefix with its underscore.
	/// </summary>
	public string? Address2_AddressId
	{
		get;
		init;
	}

	public string? Address2_Name
	{
		get;
		init;
	}

	public string? Address2_Line1
	{
		get;
		init;
	}

	public string? Address2_Line2
	{
		get;
		init;
	}

	public string? Address2_Line3
	{
		get;
		init;
	}

	public string? Address2_PostOfficeBox
	{
		get;
		init;
	}

	public string? Address2_City
	{
		get;
		init;
	}

	public string? Address2_County
	{
		get;
		init;
	}

	public string? Address2_StateOrProvince
	{
		get;
		init;
	}

	public string? Address2_PostalCode
	{
		get;
		init;
	}

	public string? Address2_Country
	{
		get;
		init;
	}

	public string? Address2_Telephone1
	{
		get;
		init;
	}

	public string? Address2_Telephone2
	{
		get;
		init;
	}

	public string? Address2_Telephone3
	{
		get;
		init;
	}

	public string? Address2_Fax
	{
		get;
		init;
	}
}

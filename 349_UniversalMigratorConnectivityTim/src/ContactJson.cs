namespace UniversalMigrator.Connectivity.TimeSolv;

/// <summary>
/// A JSON record type containing the details for a <see cref="ContactJson">contact</see> object.
/// </summary>
public record ContactJson : JsonBase<long>
{
	/// <summary>
	/// Gets the address-line #1 value for the contact.
	/// </summary>
	public string AddressLine1 { get; init; } = null!;
	/// <summary>
	/// Gets the address-line #2 value for the contact.
	/// </summary>
	public string AddressLine2 { get; init; } = null!;
	/// <summary>
	/// Gets the address-line #3 value for the contact.
	/// </summary>
	public string AddressLine3 { get; init; } = null!;
	/// <summary>
	/// Gets the cell phone value for the contact.
	/// </summary>
	public string CellPhone { get; init; } = null!;
	/// <summary>
	/// Gets the city value for the contact.
	/// </summary>
	public string City { get; init; } = null!;
	/// <summary>
	/// Gets the country value for the contact.
	/// </summary>
	public string Country { get; init; } = null!;
	/// <summary>
	/// Gets the email address for the contact.
	/// </summary>
	public string Email { get; init; } = null!;
	/// <summary>
	/// Gets the fax number for the contact.
	/// </summary>
	public string Fax { get; init; } = null!;
	/// <summary>
	/// Gets the first-name value for the contact.
	/// </summary>
	public string FirstName { get; init; } = null!;
	/// <summary>
	/// Gets the last-name value for the contact.
	/// </summary>
	public string LastName { get; init; } = null!;
	/// <summary>
	/// Gets the notes value for the contact.
	/// </summary>
	public string Notes { get; init; } = null!;
	/// <summary>
	/// Gets the office phone value for the contact.
	/// </summary>
	public string OfficePhone { get; init; } = null!;
	/// <summary>
	/// Gets the pager phone value for the contact.
	/// </summary>
	public string PagerPhone { get; init; } = null!;
	/// <summary>
	/// Gets the postal code value for the contact.
	/// </summary>
	public string PostalCode { get; init; } = null!;
	/// <summary>
	/// Gets the province / region value for the contact.
	/// </summary>
	public string ProvinceRegion { get; init; } = null!;
	/// <summary>
	/// Gets the state value for the contact.
	/// </summary>
	public string State { get; init; } = null!;
	/// <summary>
	/// Gets the title value for the contact.
	/// </summary>
	public string Title { get; init; } = null!;
}

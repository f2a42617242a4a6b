// Text table of the EltaRa source (column names, list queries and the office id prefix that the
// records and agents name Source__*): its text is not in this repository, so each constant gives
// its own name.
namespace UniversalMigrator.Extract.EltaRa.Legacy;

internal static class SourceColumns
{
	public const string Source__Id = nameof(Source__Id);
	public const string Source__OfficeId = nameof(Source__OfficeId);
	public const string Source__ContactId = nameof(Source__ContactId);
	public const string Source__DisplayNumber = nameof(Source__DisplayNumber);
	public const string Source__FirstName = nameof(Source__FirstName);
	public const string Source__LastName = nameof(Source__LastName);
	public const string Source__Email = nameof(Source__Email);
	public const string Source__Note = nameof(Source__Note);
	public const string Source__Type = nameof(Source__Type);
	public const string Source__Description = nameof(Source__Description);
	public const string Source__IsActive = nameof(Source__IsActive);
	public const string Source__Address_Street1 = nameof(Source__Address_Street1);
	public const string Source__Address_City = nameof(Source__Address_City);
	public const string Source__Address_Region = nameof(Source__Address_Region);
	public const string Source__Address_PostalCode = nameof(Source__Address_PostalCode);
	public const string Source__Address_Country = nameof(Source__Address_Country);
	public const string Source__Phone1 = nameof(Source__Phone1);
	public const string Source__Phone2 = nameof(Source__Phone2);
	public const string Source__Phone3 = nameof(Source__Phone3);
	public const string Source__List = nameof(Source__List);
	public const string Source__Contact_List = nameof(Source__Contact_List);
	public const string Source__ContactNote_List = nameof(Source__ContactNote_List);
	public const string Source__ContactOutcome_List = nameof(Source__ContactOutcome_List);
}

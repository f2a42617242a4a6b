/*
 * Reads active customers from dbo._Customer, with an optional company name from dbo._T_Listing,
 * and turns each row into a Customer record. ListAsync hands its SQL and Parser to
 * LegacyParser.ListAsync, which runs the query and calls Parser once per row. Parser reads paired
 * name and value columns into indexed address slots, then maps the tax, balance and timestamp
 * columns. The query supplies fixed values for several columns, so those fields come out the same
 * for every customer.
 */
using System.Collections.Immutable;
using System.Runtime.InteropServices;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

/// <summary>
/// An active customer holds eight indexed address slots plus opening balance and tax fields that
/// are kept as custom contact data.
/// </summary>
internal record Customer : LegacyBase
{
	/// <summary>
	/// Holds the same ListId value as Id, because Parser reads it once and assigns it to both.
	/// </summary>
	public required string EntityId { get; init; }
	/// <summary>
	/// Positions follow Index, so element 0 is slot 1 and element 7 is slot 8.
	/// </summary>
	public required ImmutableArray<CustomAddressField> CustomAddresses { get; init; }
	/// <summary>
	/// The query selects NULL cast to DECIMAL(20, 5) for AdjustedOpenBalance on every row, and
	/// Parser passes it through DefaultIsNull with Decimal.Zero.
	/// </summary>
	public required decimal? Custom_Contact_OpenBalance { get; init; }
	/// <summary>
	/// FirstSaleDate in the query is GETDATE(), the server time when the query runs, and Parser
	/// passes it through OldIsNull.
	/// </summary>
	public required DateOnly? Custom_Contact_OpenBalanceDate { get; init; }
	/// <summary>
	/// Read with TryParseBool from the TaxingMethod column of dbo._Customer.
	/// </summary>
	public required bool Custom_Contact_IsUsingCustomerTaxCode { get; init; }
	/// <summary>
	/// The query selects a literal NULL for this column on every row.
	/// </summary>
	public required string Custom_Contact_SalesTaxCountry { get; init; }
	/// <summary>
	/// The query selects a literal NULL for this column on every row.
	/// </summary>
	public required string Custom_Contact_BusinessNumber { get; init; }
	public required string Custom_Contact_TaxRegistrationNumber { get; init; }

	/// <summary>
	/// Adds nothing of its own and returns whatever the base builder produces.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder);
	}

	/// <summary>
	/// Always builds exactly eight slots, indexed 1 to 8, even when a slot's name and value are
	/// empty, so consumers can rely on position.
	/// </summary>
	static Customer Parser(DataReaderParserContext Context)
	{
		// Slots are appended in loop order, so list order matches Index before conversion to an
		// array.
		List<CustomAddressField> AddressFields = [];
		// The upper bound must match the AddressIndex1 to AddressIndex8 aliases in the query, or
		// reading a missing column fails.
		for (int I = 1; I <= 8; I++)
		{
			// For I = 3 this builds AddressIndex3Name, which the query fills with the literal
			// 'AddressType'.
			string NameColumnLabel = $"AddressIndex{I}Name";
			// For I = 3 this builds AddressIndex3Value, which the query fills with the literal
			// 'Select a Type'.
			string ValueColumnLabel = $"AddressIndex{I}Value";

			// Slots 1 and 2 get the same name from the query, and slots 6 to 8 get empty strings.
			string? Name = Context.TryParseString(NameColumnLabel);
			string? Value = Context.TryParseString(ValueColumnLabel);

			// Index keeps the 1-based loop counter rather than the 0-based list position.
			AddressFields.Add(new CustomAddressField
			{
				Index = I,
				Name = Name,
				Value = Value
			});
		}

		// Read once and reused, so Id and EntityId always match.
		string? EntityId = Context.TryParseString("ListId");

		// ToArray makes a fresh array, and AsImmutableArray wraps that array without copying it
		// again, so nothing else holds a reference to it.
		return new Customer
		{
			Id = EntityId,
			EntityId = EntityId,
			CustomAddresses = ImmutableCollectionsMarshal.AsImmutableArray(AddressFields.ToArray()),
			Custom_Contact_OpenBalance = Context.TryParseDecimal("AdjustedOpenBalance")
			                                    .DefaultIsNull(Decimal.Zero),
			Custom_Contact_OpenBalanceDate = Context.TryParseDateOnly("FirstSaleDate")
			                                        .OldIsNull(),
			Custom_Contact_SalesTaxCountry = Context.TryParseString("SalesTaxCountry"),
			Custom_Contact_BusinessNumber = Context.TryParseString("BusinessNumber"),
			Custom_Contact_IsUsingCustomerTaxCode = Context.TryParseBool("TaxingMethod"),
			Custom_Contact_TaxRegistrationNumber = Context.TryParseString("TaxRegistrationNumber"),
			Created_At = Context.Created_At("CreatedAt"),
			Updated_At = Context.Updated_At("UpdatedAt")
		};
	}

	/// <summary>
	/// Only rows with IsActive = 1 are returned, and unlike the other lists there is no blank-Id
	/// filter or Distinct here.
	/// </summary>
	public static IAsyncEnumerable<Customer> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		//language=SqlServer
		const string SqlCommand = """
		                          SET NOCOUNT ON
		                          SELECT
		                          	_Customer.ListId 'ListId',
		                          	CAST(NULL AS DECIMAL(20, 5)) 'AdjustedOpenBalance',
		                          	GETDATE() as 'FirstSaleDate',
		                          	_Customer.TaxingMethod 'TaxingMethod',
		                          	NULL 'SalesTaxCountry',
		                          	NULL 'BusinessNumber',
		                          	_Customer.TaxRegistrationNumber 'TaxRegistrationNumber',
		                          	(
		                          		SELECT MAX([AddressInfo])
		                          		FROM (
		                          			VALUES
		                          			(Listing._T_CoName),
		                          			(_Customer.CompanyName),
		                          			(CONCAT_WS(' ', _Customer.FirstName, _Customer.LastName))
		                          		) Tmp([AddressInfo])
		                          	) 'AddressIndex1Name',
		                          	(_Customer.Phone) 'AddressIndex1Value',
		                          	(
		                          		SELECT MAX([AddressInfo])
		                          		FROM (
		                          			VALUES
		                          			(Listing._T_CoName),
		                          			(_Customer.CompanyName),
		                          			(CONCAT_WS(' ', _Customer.FirstName, _Customer.LastName))
		                          		) Tmp([AddressInfo])
		                          	) 'AddressIndex2Name',
		                          	(_Customer.Phone) 'AddressIndex2Value',
		                          	'AddressType' 'AddressIndex3Name',
		                          	'Select a Type' 'AddressIndex3Value',
		                          	'Salutation' 'AddressIndex4Name',
		                          	'None' 'AddressIndex4Value',
		                          	'Country' 'AddressIndex5Name',
		                          	'Australia' 'AddressIndex5Value',
		                          	'' 'AddressIndex6Name',
		                          	'' 'AddressIndex6Value',
		                          	'' 'AddressIndex7Name',
		                          	'' 'AddressIndex7Value',
		                          	'' 'AddressIndex8Name',
		                          	'' 'AddressIndex8Value',
		                          	dbo.fn_GetOrMakeUnixTime(_Customer.TimeCreated) 'CreatedAt',
		                          	dbo.fn_GetOrMakeUnixTime(_Customer.TimeModified) 'UpdatedAt'
		                          FROM dbo._Customer _Customer
		                          LEFT JOIN dbo._T_Listing Listing ON _Customer.ListId = Listing.ListId
		                          WHERE _Customer.IsActive = 1
		                          SET NOCOUNT OFF;
		                          """;
		// The LEFT JOIN keeps customers without a _T_Listing row; for those, Listing._T_CoName is
		// NULL, and MAX skips it when choosing the name in slots 1 and 2.
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SqlCommand, Token);
	}
}

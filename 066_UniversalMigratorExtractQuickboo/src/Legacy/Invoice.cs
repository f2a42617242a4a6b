/*
 * Defines an immutable invoice record read from a legacy accounting database, along with the code
 * that builds and lists it. ListAsync passes the connection details and a parser factory to the
 * shared LegacyParser and returns the Invoice sequence it produces. The private Parser is the only
 * place that maps columns to properties, so every column key, conversion and default value lives
 * there. GetDebuggerDisplayBuilder adds the invoice's identifying numbers and links to the base
 * display.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

/// <summary>
/// Because Invoice is a record, two instances are equal when every property matches, including the
/// inherited Id, Created_At and Updated_At. Every property here is required and init-only, so an
/// instance can only come from a complete object initializer and cannot change afterwards.
/// </summary>
internal record Invoice : UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions.LegacyBase
{
	/// <summary>
	/// Because these properties are required, adding a new one makes the initializer in Parser fail
	/// to compile until it assigns that property too.
	/// </summary>
	public required string ReferenceCode
	{
		get;
		init;
	}

	public required string InvoiceNumber
	{
		get;
		init;
	}

	public required string PONumber
	{
		get;
		init;
	}

	/// <summary>
	/// These flags are plain bool rather than bool?, so there is no null state to record a missing
	/// column separately from false.
	/// </summary>
	public required bool IsToBePrinted
	{
		get;
		init;
	}

	public required bool IsToBeEmailed
	{
		get;
		init;
	}

	public required bool IsTaxIncluded
	{
		get;
		init;
	}

	public required bool IsVatIncluded
	{
		get;
		init;
	}

	public required bool IsPending
	{
		get;
		init;
	}

	public required bool IsFinanceCharge
	{
		get;
		init;
	}

	public required bool IsPaid
	{
		get;
		init;
	}

	/// <summary>
	/// The dates are nullable, and for each one Parser passes default(DateOnly?), which is null, to
	/// OldIsNull.
	/// </summary>
	public required DateOnly? DateTransaction
	{
		get;
		init;
	}

	public required DateOnly? DateDue
	{
		get;
		init;
	}

	public required DateOnly? DateShipped
	{
		get;
		init;
	}

	public required string CustomerId
	{
		get;
		init;
	}

	public required string Class_Id
	{
		get;
		init;
	}

	public required string TemplateId
	{
		get;
		init;
	}

	public required string Terms_Id
	{
		get;
		init;
	}

	public required string SalesRepId
	{
		get;
		init;
	}

	public required string CurrencyId
	{
		get;
		init;
	}

	public required string ChartOfAccountId
	{
		get;
		init;
	}

	public required string ShipMethod
	{
		get;
		init;
	}

	/// <summary>
	/// The amounts are nullable decimals, and Parser passes each TryParseDecimal result through
	/// DefaultIsNull with decimal.Zero as its argument.
	/// </summary>
	public required decimal? SubTotal
	{
		get;
		init;
	}

	public required decimal? SalesTaxPercnt
	{
		get;
		init;
	}

	public required decimal? SalesTaxTotal
	{
		get;
		init;
	}

	public required decimal? Tax1Total
	{
		get;
		init;
	}

	public required decimal? Tax2Total
	{
		get;
		init;
	}

	public required decimal? BalanceRemaining
	{
		get;
		init;
	}

	/// <summary>
	/// The name is kept as spelled, so renaming it means changing the public property and its
	/// assignment in Parser together.
	/// </summary>
	public required decimal? BalanceRremainingInHomeCurrency
	{
		get;
		init;
	}

	public required decimal? ExchangeRate
	{
		get;
		init;
	}

	public required decimal? AppliedAmount
	{
		get;
		init;
	}

	public required string Notes
	{
		get;
		init;
	}

	/// <summary>
	/// The Billing and Ship blocks have the same layout: five street lines, city, state, province,
	/// county, postal code, country and a note. Parser reads each of them with TryParseString and
	/// true as the second argument, as it does for every other string property.
	/// </summary>
	public required string Billing_Street_1
	{
		get;
		init;
	}

	public required string Billing_Street_2
	{
		get;
		init;
	}

	public required string Billing_Street_3
	{
		get;
		init;
	}

	public required string Billing_Street_4
	{
		get;
		init;
	}

	public required string Billing_Street_5
	{
		get;
		init;
	}

	public required string Billing_City
	{
		get;
		init;
	}

	public required string Billing_State
	{
		get;
		init;
	}

	public required string Billing_Province
	{
		get;
		init;
	}

	public required string Billing_County
	{
		get;
		init;
	}

	public required string Billing_PostalCode
	{
		get;
		init;
	}

	public required string Billing_Country
	{
		get;
		init;
	}

	public required string Billing_Note
	{
		get;
		init;
	}

	public required string Ship_Street_1
	{
		get;
		init;
	}

	public required string Ship_Street_2
	{
		get;
		init;
	}

	public required string Ship_Street_3
	{
		get;
		init;
	}

	public required string Ship_Street_4
	{
		get;
		init;
	}

	public required string Ship_Street_5
	{
		get;
		init;
	}

	public required string Ship_City
	{
		get;
		init;
	}

	public required string Ship_State
	{
		get;
		init;
	}

	public required string Ship_Province
	{
		get;
		init;
	}

	public required string Ship_County
	{
		get;
		init;
	}

	public required string Ship_PostalCode
	{
		get;
		init;
	}

	public required string Ship_Country
	{
		get;
		init;
	}

	public required string Ship_Note
	{
		get;
		init;
	}

	/// <summary>
	/// Starts from the base record's display and adds the three reference strings as one data item.
	/// It then appends Class_Id and CustomerId as postfix expressions, labelled with values from
	/// a.cj. Each step chains onto the builder returned by the step before it.
	/// </summary>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add((IEnumerable<string>)new global::b<string>(new string[3]
		{
			ReferenceCode,
			InvoiceNumber,
			PONumber
		})).Postfix.AddExpression((object)Class_Id, a.cj.bdx()).Postfix.AddExpression((object)CustomerId, a.cj.bdy());
	}

	/// <summary>
	/// Builds one Invoice from Context, reading each property by a column key taken from a.cj. Id,
	/// Created_At and Updated_At use dedicated Context methods instead of the TryParse family.
	/// Since the initializer must set every required property, this is the single list to update
	/// when the source table gains or loses a column.
	/// </summary>
	private static Invoice Parser(DataReaderParserContext Context)
	{
		return new Invoice
		{
			Id = Context.Id(a.cj.bdz()),
			Terms_Id = Context.TryParseString(a.cj.bab(), true),
			IsToBePrinted = Context.TryParseBool(a.cj.bea()),
			IsToBeEmailed = Context.TryParseBool(a.cj.beb()),
			IsTaxIncluded = Context.TryParseBool(a.cj.bec()),
			IsVatIncluded = Context.TryParseBool(a.cj.bed()),
			IsPending = Context.TryParseBool(a.cj.bee()),
			IsFinanceCharge = Context.TryParseBool(a.cj.bef()),
			IsPaid = Context.TryParseBool(a.cj.beg()),
			InvoiceNumber = Context.TryParseString(a.cj.beh(), true),
			ReferenceCode = Context.TryParseString(a.cj.bei(), true),
			PONumber = Context.TryParseString(a.cj.bej(), true),
			CustomerId = Context.TryParseString(a.cj.bek(), true),
			Class_Id = Context.TryParseString(a.cj.aym(), true),
			TemplateId = Context.TryParseString(a.cj.bel(), true),
			SalesRepId = Context.TryParseString(a.cj.bac(), true),
			CurrencyId = Context.TryParseString(a.cj.bah(), true),
			ChartOfAccountId = Context.TryParseString(a.cj.bem(), true),
			ShipMethod = Context.TryParseString(a.cj.ben(), true),
			DateTransaction = Context.TryParseDateOnly(a.cj.beo()).OldIsNull(default(DateOnly?)),
			DateDue = Context.TryParseDateOnly(a.cj.bep()).OldIsNull(default(DateOnly?)),
			DateShipped = Context.TryParseDateOnly(a.cj.beq()).OldIsNull(default(DateOnly?)),
			SubTotal = Context.TryParseDecimal(a.cj.ber()).DefaultIsNull(decimal.Zero),
			SalesTaxPercnt = Context.TryParseDecimal(a.cj.bes()).DefaultIsNull(decimal.Zero),
			SalesTaxTotal = Context.TryParseDecimal(a.cj.bet()).DefaultIsNull(decimal.Zero),
			Tax1Total = Context.TryParseDecimal(a.cj.beu()).DefaultIsNull(decimal.Zero),
			Tax2Total = Context.TryParseDecimal(a.cj.bev()).DefaultIsNull(decimal.Zero),
			ExchangeRate = Context.TryParseDecimal(a.cj.bew()).DefaultIsNull(decimal.Zero),
			AppliedAmount = Context.TryParseDecimal(a.cj.bex()).DefaultIsNull(decimal.Zero),
			BalanceRemaining = Context.TryParseDecimal(a.cj.bey()).DefaultIsNull(decimal.Zero),
			BalanceRremainingInHomeCurrency = Context.TryParseDecimal(a.cj.bez()).DefaultIsNull(decimal.Zero),
			Notes = Context.TryParseString(a.cj.bfa(), true),
			Billing_Street_1 = Context.TryParseString(a.cj.ayv(), true),
			Billing_Street_2 = Context.TryParseString(a.cj.ayw(), true),
			Billing_Street_3 = Context.TryParseString(a.cj.ayx(), true),
			Billing_Street_4 = Context.TryParseString(a.cj.ayy(), true),
			Billing_Street_5 = Context.TryParseString(a.cj.ayz(), true),
			Billing_City = Context.TryParseString(a.cj.aza(), true),
			Billing_State = Context.TryParseString(a.cj.azb(), true),
			Billing_Province = Context.TryParseString(a.cj.bcx(), true),
			Billing_County = Context.TryParseString(a.cj.bcy(), true),
			Billing_PostalCode = Context.TryParseString(a.cj.azc(), true),
			Billing_Country = Context.TryParseString(a.cj.azd(), true),
			Billing_Note = Context.TryParseString(a.cj.aze(), true),
			Ship_Street_1 = Context.TryParseString(a.cj.azk(), true),
			Ship_Street_2 = Context.TryParseString(a.cj.azl(), true),
			Ship_Street_3 = Context.TryParseString(a.cj.azm(), true),
			Ship_Street_4 = Context.TryParseString(a.cj.azn(), true),
			Ship_Street_5 = Context.TryParseString(a.cj.azo(), true),
			Ship_City = Context.TryParseString(a.cj.azp(), true),
			Ship_State = Context.TryParseString(a.cj.azq(), true),
			Ship_Province = Context.TryParseString(a.cj.bcz(), true),
			Ship_County = Context.TryParseString(a.cj.bda(), true),
			Ship_PostalCode = Context.TryParseString(a.cj.azr(), true),
			Ship_Country = Context.TryParseString(a.cj.azs(), true),
			Ship_Note = Context.TryParseString(a.cj.azt(), true),
			Created_At = Context.Created_At(a.cj.ass()),
			Updated_At = Context.Updated_At(a.cj.ast())
		};
	}

	/// <summary>
	/// Wraps Parser in a DataReaderParserFactory and passes it to LegacyParser.ListAsync with a
	/// value from a.cj.bfb() and the caller's token. Connecting, reading and cancellation are left
	/// to that call, and this method adds no filtering or ordering of its own.
	/// </summary>
	public static System.Collections.Generic.IAsyncEnumerable<Invoice> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default(CancellationToken))
	{
		return global::UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<Invoice>(ConnectionString, ConnectionType, new DataReaderParserFactory<Invoice, DataReaderParserContext>(Parser), a.cj.bfb(), Token);
	}
}

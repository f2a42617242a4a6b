/*
 * Reads account, class and contact-category rows from a legacy database into records, and maps
 * account types to a sign. Each record's ListAsync passes a SQL query and its private Parser to
 * LegacyParser.ListAsync, with Parser as the delegate that turns a DataReaderParserContext into
 * one record. Each Parser fills every required init property from named columns, mostly through
 * the shared context extensions. AccountTypes.Parse converts the account's type text to the enum,
 * and GetMultiplier turns that enum into +1 or -1.
 */
using System.Data;
using UniversalMigrator.Extract.QuickbooksDb.Legacy.Extensions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.QuickbooksDb.Legacy;

/// <summary>
/// Helpers that convert account-type text to AccountType and give each type a sign.
/// </summary>
internal static class AccountTypes
{
	/// <summary>
	/// Delegates to the nullable overload, so both overloads share one table.
	/// </summary>
	public static decimal GetMultiplier(this AccountType This) =>

		GetMultiplier((AccountType?)This);

	/// <summary>
	/// Returns -1 for payable, credit card, equity, income and liability types and +1 for asset,
	/// expense, bank, receivable and non-posting types. For example, Income gives -1 and Bank gives
	/// +1.
	/// </summary>
	public static decimal GetMultiplier(this AccountType? This)
	{
		var @Negative = decimal.MinusOne;
		var Positive = decimal.One;

		// Unknown, which Parse returns for unrecognised text, and null have no arm, so they reach
		// the default arm and throw NotImplementedException. Only Unknown_Negative and
		// Unknown_Positive give a sign to an unknown type.
		return This switch
		{
			AccountType.Unknown_Negative => Negative,
			AccountType.Unknown_Positive => Positive,
			AccountType.AccountsPayable => Negative,
			AccountType.AccountsReceivable => Positive,
			AccountType.Bank => Positive,
			AccountType.CostOfGoodsSold => Positive,
			AccountType.CreditCard => Negative,
			AccountType.Equity => Negative,
			AccountType.Expense => Positive,
			AccountType.FixedAsset => Positive,
			AccountType.Income => Negative,
			AccountType.LongTermLiability => Negative,
			AccountType.NonPosting => Positive,
			AccountType.OtherAsset => Positive,
			AccountType.OtherCurrentAsset => Positive,
			AccountType.OtherCurrentLiability => Negative,
			AccountType.OtherExpense => Positive,
			AccountType.OtherIncome => Negative,
			_ => throw new NotImplementedException()
		};
	}

	/// <summary>
	/// Matching ignores case because the input is upper-cased with invariant rules first, so "bank"
	/// and "Bank" both become "BANK" and map to Bank. Null input makes the switch value null, which
	/// only the default arm matches, so it returns Unknown, as does any unlisted text.
	/// </summary>
	public static AccountType Parse(string? Input) =>

		Input?.ToUpperInvariant() switch
		{
			"ACCOUNTSPAYABLE" => AccountType.AccountsPayable,
			"CREDITCARD" => AccountType.CreditCard,
			"EQUITY" => AccountType.Equity,
			"INCOME" => AccountType.Income,
			"LONGTERMLIABILITY" => AccountType.LongTermLiability,
			"OTHERCURRENTLIABILITY" => AccountType.OtherCurrentLiability,
			"OTHERINCOME" => AccountType.OtherIncome,
			"OTHEREXPENSE" => AccountType.OtherExpense,
			"NONPOSTING" => AccountType.NonPosting,
			"OTHERASSET" => AccountType.OtherAsset,
			"OTHERCURRENTASSET" => AccountType.OtherCurrentAsset,
			"EXPENSE" => AccountType.Expense,
			"FIXEDASSET" => AccountType.FixedAsset,
			"ACCOUNTSRECEIVABLE" => AccountType.AccountsReceivable,
			"BANK" => AccountType.Bank,
			"COSTOFGOODSSOLD" => AccountType.CostOfGoodsSold,
			_ => AccountType.Unknown
		};
}

/// <summary>
/// One row of the Account table. ParentId holds the parent's list id, and SubLevel holds the row's
/// level column.
/// </summary>
internal record ChartOfAccount
	: LegacyBase
{
	public required bool IsActive { get; init; }
	public required AccountType AccountType { get; init; }
	public required bool IsTaxAccount { get; init; }
	public required string? ParentId { get; init; }
	public required string? SpecialAccountType { get; init; }
	public required string? AccountNumber { get; init; }
	public required string? BankNumber { get; init; }
	public required string? Name { get; init; }
	public required string? FullName { get; init; }
	public required string? Description_1 { get; init; }
	public required string? Description_2 { get; init; }

	public required long? SubLevel { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>

		base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add([Name, FullName, Description_1, Description_2])
		.Postfix.AddExpression(ParentId, "ParentId");

	/// <summary>
	/// Maps columns to properties. Description_1 comes from "description" and Description_2 from
	/// "desc2". AccountType goes through AccountTypes.Parse, so a missing or unrecognised type
	/// becomes Unknown and never fails here.
	/// </summary>
	private static ChartOfAccount Parser(DataReaderParserContext Context) =>

		new()
		{
			Id = Context.Id(),
			SubLevel = Context.TryParseLong("level"),
			IsActive = Context.IsActive(),
			IsTaxAccount = Context.TryParseBool("istaxaccount"),
			ParentId = Context.TryParseString("parentlistid"),
			AccountType = AccountTypes.Parse(Context.TryParseString("accounttype")),
			SpecialAccountType = Context.TryParseString("specialaccounttype"),
			AccountNumber = Context.TryParseString("acctnum"),
			BankNumber = Context.TryParseString("banknumber"),
			Name = Context.Name(),
			FullName = Context.TryParseString("fullname"),
			Description_1 = Context.TryParseString("description"),
			Description_2 = Context.TryParseString("desc2"),
			Created_At = Context.Created_At(),
			Updated_At = Context.Updated_At()
		};

	/// <summary>
	/// Selects every column so Parser can read any of the named columns it needs.
	/// </summary>
	public static IAsyncEnumerable<ChartOfAccount> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var Query = "Select * from Account;";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}

/// <summary>
/// One row of the Class table. The row's name becomes ReferenceCode, and its fullname becomes
/// Description.
/// </summary>
internal record Class
	: LegacyBase
{
	public required string? Parent_Id { get; init; }
	public required long? SubLevel { get; init; }
	public required string? ReferenceCode { get; init; }
	public required string? Description { get; init; }
	public required bool IsActive { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) =>

		base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add([ReferenceCode, Description])
		.Postfix.AddExpression(Parent_Id, "Parent_Id");

	/// <summary>
	/// Reads "listid" directly. That is the same column the Id() extension reads by default.
	/// </summary>
	private static Class Parser(DataReaderParserContext Context) =>

		new()
		{
			Id = Context.TryParseString("listid"),
			Parent_Id = Context.TryParseString("parentlistid"),
			SubLevel = Context.TryParseLong("level"),
			IsActive = Context.IsActive(),
			ReferenceCode = Context.Name(),
			Description = Context.TryParseString("fullname"),
			Created_At = Context.Created_At(),
			Updated_At = Context.Updated_At()
		};

	public static IAsyncEnumerable<Class> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var Query = "Select * from Class;";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
	}
}

/// <summary>
/// One row of the ContactSubject table. Name maps to Subject, and fullname maps to Description.
/// </summary>
internal record ContactCategory
	: LegacyBase
{
	public required string? Subject { get; init; }
	public required string? Description { get; init; }
	public required bool IsActive { get; init; }

	private static ContactCategory Parser(DataReaderParserContext Context)
=>
		new()
		{
			Id = Context.Id(),
			IsActive = Context.IsActive(),
			Subject = Context.Name(),
			Description = Context.TryParseString("fullname"),
			Created_At = Context.Created_At(),
			Updated_At = Context.Updated_At()
		};

	/// <summary>
	/// Drops records whose Id fails IsNotBlank. Distinct then uses record value equality, so rows
	/// whose properties are all equal collapse into one.
	/// </summary>
	public static IAsyncEnumerable<ContactCategory> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionCategory, CancellationToken Token = default)
	{
		var Query = "Select * from ContactSubject;";

		return LegacyParser.ListAsync(ConnectionString, ConnectionCategory, Parser, Query, Token)
		.Where(x => x.Id.IsNotBlank())
		.Distinct();
	}
}

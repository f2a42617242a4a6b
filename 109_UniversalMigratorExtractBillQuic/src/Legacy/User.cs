/*
 * Reads user records from a legacy database into immutable User values. ListAsync builds the query
 * text with Query.UserSQL and passes it, together with the private Parser, to
 * LegacyParser.ListAsync, which returns the stream. Parser maps the fields of one
 * DataReaderParserContext onto a new User. It fills every property by name from the Field helpers,
 * and also sets the base Id and Updated_At.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalLanguage._._;

namespace UniversalMigrator.Extract.BillQuick.Legacy;

/// <summary>
/// A User is a record with init-only properties, so it cannot change after Parser creates it. Two
/// instances are equal only when all of these values and the base members match.
/// </summary>
internal record User : LegacyBase
{
	/// <summary>
	/// The two dates are nullable because Parser passes each parsed date through OldIsNull before
	/// storing it.
	/// </summary>
	public required DateOnly? Custom_User_DateHired { get; init; }
	public required DateOnly? Custom_User_DateReleased { get; init; }
	public required UserStatus Status { get; init; }
	public required string Manager_Id { get; init; }
	public required string DefaultGroupId { get; init; }
	public required string RoleId { get; init; }
	public required string FirstName { get; init; }
	public required string LastName { get; init; }
	public required string MiddleName { get; init; }
	public required string Prefix { get; init; }
	public required string Title { get; init; }
	public required string UserName { get; init; }
	public required string Phone_1 { get; init; }
	public required string Extension { get; init; }
	public required string Phone_2 { get; init; }
	public required string Phone_Fax { get; init; }
	public required string Phone_Mobile { get; init; }
	public required string Email { get; init; }
	public required string URL { get; init; }
	public required string Memo { get; init; }
	public required string Street_1 { get; init; }
	public required string Street_2 { get; init; }
	public required string City { get; init; }
	public required string Region { get; init; }
	public required string PostalCode { get; init; }
	public required string Custom_User_Department { get; init; }
	/// <summary>
	/// Rate and other numeric fields come from TryParseDecimal, which takes no second argument,
	/// unlike the TryParseString calls for the text fields.
	/// </summary>
	public required decimal Custom_User_BillRate { get; init; }
	public required decimal Custom_User_CostRate { get; init; }
	public required decimal Custom_User_BillOtRate { get; init; }
	public required decimal Custom_User_CostOtRate { get; init; }
	public required decimal Custom_User_Other_1 { get; init; }
	public required decimal Custom_User_Other_2 { get; init; }
	public required string Custom_User_SSN { get; init; }

	/// <summary>
	/// Extends the base debugger text: the three name parts go into the data section in first,
	/// middle, last order, and Email is added as the postfix.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add([FirstName, MiddleName, LastName]).Postfix.Add(Email);
	}
	/// <summary>
	/// Every property here is required, so this initializer must set each one, and adding a
	/// property to User without adding it here stops the build. Status is the string column run
	/// through UserStatuses.TryParse. Updated_At is derived from the editsequence column rather
	/// than from a date column.
	/// </summary>
	private static User Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseString(Field.id(), true),
			Status = UserStatuses.TryParse(Context.TryParseString(Field.status(), true)),
			DefaultGroupId = Context.TryParseString(Field.defaultgroupid(), true),
			UserName = Context.TryParseString(Field.username(), true),
			RoleId = Context.TryParseString(Field.roleid(), true),
			Manager_Id = Context.TryParseString(Field.manager_id(), true),
			Prefix = Context.TryParseString(Field.prefix(), true),
			Title = Context.TryParseString(Field.title(), true),
			FirstName = Context.TryParseString(Field.firstname(), true),
			MiddleName = Context.TryParseString(Field.middlename(), true),
			LastName = Context.TryParseString(Field.lastname(), true),
			Email = Context.TryParseString(Field.email(), true),
			URL = Context.TryParseString(Field.url(), true),
			Phone_1 = Context.TryParseString(Field.phone_1(), true),
			Extension = Context.TryParseString(Field.extension(), true),
			Phone_2 = Context.TryParseString(Field.phone_2(), true),
			Phone_Fax = Context.TryParseString(Field.phone_fax(), true),
			Phone_Mobile = Context.TryParseString(Field.phone_mobile(), true),
			Street_1 = Context.TryParseString(Field.street_1(), true),
			Street_2 = Context.TryParseString(Field.street_2(), true),
			City = Context.TryParseString(Field.city(), true),
			Region = Context.TryParseString(Field.region(), true),
			PostalCode = Context.TryParseString(Field.postalcode(), true),
			Memo = Context.TryParseString(Field.memo(), true),
			Custom_User_BillOtRate = Context.TryParseDecimal(Field.Custom_User_BillOtRate()),
			Custom_User_BillRate = Context.TryParseDecimal(Field.Custom_User_BillRate()),
			Custom_User_CostOtRate = Context.TryParseDecimal(Field.Custom_User_CostOtRate()),
			Custom_User_CostRate = Context.TryParseDecimal(Field.Custom_User_CostRate()),
			Custom_User_DateHired = Context.TryParseDateOnly(Field.Custom_User_DateHired()).OldIsNull(),
			Custom_User_DateReleased = Context.TryParseDateOnly(Field.Custom_User_DateReleased()).OldIsNull(),
			Custom_User_Department = Context.TryParseString(Field.Custom_User_Department(), true),
			Custom_User_Other_1 = Context.TryParseDecimal(Field.Custom_User_Other_1()),
			Custom_User_Other_2 = Context.TryParseDecimal(Field.Custom_User_Other_2()),
			Custom_User_SSN = Context.TryParseString(Field.Custom_User_SSN(), true),
			Updated_At = Context.Updated_At(Field.editsequence()),
		};
	}

	/// <summary>
	/// Hides the base ListAsync with new. The default token equals CancellationToken.None, so a
	/// caller that omits it gets a listing that this token never cancels.
	/// </summary>
	public new static IAsyncEnumerable<User> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = new CancellationToken())
	{
		string SQL = Query.UserSQL();
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}

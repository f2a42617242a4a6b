/*
 * Reads the Contact table of a legacy schema and turns each row into an immutable Contact record,
 * yielded as an async stream. ListAsync calls ListInternalAsync, which builds a SELECT * query for
 * the given schema and hands it, with Parser, to LegacyParser.ListAsync. The resulting stream is
 * then reduced to one record per Id. Parser reads named columns through a DataReaderParserContext
 * and gathers the numbered email, phone and web columns into arrays. StandardColumns is passed to
 * GetCustomValues, so a column newly read by Parser should usually be added there as well.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Abacus.Legacy;

internal partial record Contact : ExtendableAbacusObject
{
	/// <summary>
	/// Stores the spouse contact for the record
	/// </summary>
	public required RecordLink SpouseContact { get; init; }
	public required string ReferenceCode { get; init; }
	public required string Class1 { get; init; }
	public required string Class2 { get; init; }
	public required string Class3 { get; init; }
	public required string FirstName { get; init; }
	public required string LastName { get; init; }
	public required string Job_Employer { get; init; }
	public required string Job_Title1 { get; init; }
	public required string Job_Title2 { get; init; }
	public required string Job_Role { get; init; }
	/// <summary>
	/// These arrays have fixed slots that follow the numbered source columns, and a slot may hold
	/// null. See Parser for the details.
	/// </summary>
	public required ImmutableArray<ContactAddress> EmailAddresses { get; init; }
	public required ImmutableArray<ContactAddress> PhoneNumbers { get; init; }
	public required ImmutableArray<ContactAddress> WebAddresses { get; init; }
	public required string Address_Line1 { get; init; }
	public required string Address_Line2 { get; init; }
	public required string Address_Line3 { get; init; }
	public required string Address_Line4 { get; init; }
	public required string Address_City { get; init; }
	public required string Address_Region { get; init; }
	public required string Address_PostalCode { get; init; }
	public required string Created_By { get; init; }
	public required DateTime Created_At { get; init; }

	/// <summary>
	/// Builds on the base display. Class1 is shown as the type, and the first and last names are
	/// shown as data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder)
			.Type.Add(Class1)
			.Data.Add([ FirstName, LastName ]);
	}

	/// <summary>
	/// Returns the value only when it holds at least one digit. For example, "x12" is kept, while
	/// "n/a", an empty string and null all give null.
	/// </summary>
	protected static string? PhoneNumber(string? Value)
	{
		return Value?.Any(x => char.IsDigit(x)) == true ? Value : null;
	}

	/// <summary>
	/// Each string column goes through TryParseString with true, and the ! only silences
	/// nullability warnings. The address arrays are not filtered, so they always have 3 email, 7
	/// phone and 1 web slot, and any slot can be null where TryParseAddress returns null. Email
	/// slot 3 and phone slots 5–7 pass null instead of a method or type column.
	/// </summary>
	private static Contact Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.Id(IdParameter),
			ReferenceCode = Context.TryParseString(ReferenceCodeParameter, true)!,
			PrimaryKey = Context.PrimaryKey(PrimaryKeyParameter),
			SafeId = Context.SafeId(),
			SpouseContact = Context.TryParseRecordLink(SpouseContactParameter)!,
			Class1 = Context.TryParseString(Class1Parameter, true)!,
			Class2 = Context.TryParseString(Class2Parameter, true)!,
			Class3 = Context.TryParseString(Class3Parameter, true)!,
			FirstName = Context.TryParseString(FirstNameParameter, true)!,
			LastName = Context.TryParseString(LastNameParameter, true)!,
			EmailAddresses = new ContactAddress?[]
			{
				Context.TryParseAddress(EmailAddr1Parameter, EmailMethod1Parameter),
				Context.TryParseAddress(EmailAddr2Parameter, EmailMethod2Parameter),
				Context.TryParseAddress(EmailAddr3Parameter, null),
			}.ToImmutableArray()!,
			PhoneNumbers = new ContactAddress?[]
			{
				Context.TryParseAddress(PhoneNumber1Parameter, PhoneNumber1TypeParameter),
				Context.TryParseAddress(PhoneNumber2Parameter, PhoneNumber2TypeParameter),
				Context.TryParseAddress(PhoneNumber3Parameter, PhoneNumber3TypeParameter),
				Context.TryParseAddress(PhoneNumber4Parameter, PhoneNumber4TypeParameter),
				Context.TryParseAddress(PhoneNumber5Parameter, null),
				Context.TryParseAddress(PhoneNumber6Parameter, null),
				Context.TryParseAddress(PhoneNumber7Parameter, null),
			}.ToImmutableArray()!,
			WebAddresses = new ContactAddress?[]
			{
				Context.TryParseAddress(WebAddress1Parameter, null),
			}.ToImmutableArray()!,
			Job_Employer = Context.TryParseString(JobEmployerParameter, true)!,
			Job_Title1 = Context.TryParseString(JobTitle1Parameter, true)!,
			Job_Title2 = Context.TryParseString(JobTitle2Parameter, true)!,
			Job_Role = Context.TryParseString(JobRoleParameter, true)!,
			Address_Line1 = Context.TryParseString(AddressLine1Parameter, true)!,
			Address_Line2 = Context.TryParseString(AddressLine2Parameter, true)!,
			Address_Line3 = Context.TryParseString(AddressLine3Parameter, true)!,
			Address_Line4 = Context.TryParseString(AddressLine4Parameter, true)!,
			Address_City = Context.TryParseString(AddressCityParameter, true)!,
			Address_Region = Context.TryParseString(AddressRegionParameter, true)!,
			Address_PostalCode = Context.TryParseString(AddressPostalCodeParameter, true)!,
			Created_By = Context.Operator(CreatedByParameter)!,
			Created_At = Context.Entry(CreatedAtParameter),
			CustomValues = Context.GetCustomValues(StandardColumns),
		};
	}

	/// <summary>
	/// The set uses InvariantCultureIgnoreCase, so a column named "FIRSTNAME" matches
	/// FirstNameParameter regardless of how the database cases it. CustomProfileStyleParameter is
	/// listed here even though Parser does not read it.
	/// </summary>
	public static ImmutableHashSet<string> StandardColumns { get; } = new string[]
	{
		LastNameParameter,
		FirstNameParameter,
		ReferenceCodeParameter,
		EmailAddr1Parameter,
		EmailAddr2Parameter,
		EmailAddr3Parameter,
		EmailMethod1Parameter,
		EmailMethod2Parameter,
		Class1Parameter,
		Class2Parameter,
		Class3Parameter,
		JobEmployerParameter,
		CreatedByParameter,
		CreatedAtParameter,
		PhoneNumber1Parameter,
		PhoneNumber1TypeParameter,
		PhoneNumber2Parameter,
		PhoneNumber2TypeParameter,
		PhoneNumber3Parameter,
		PhoneNumber3TypeParameter,
		PhoneNumber4Parameter,
		PhoneNumber4TypeParameter,
		PhoneNumber5Parameter,
		PhoneNumber6Parameter,
		PhoneNumber7Parameter,
		WebAddress1Parameter,
		IdParameter,
		AddressLine1Parameter,
		AddressLine2Parameter,
		AddressLine3Parameter,
		AddressLine4Parameter,
		AddressCityParameter,
		AddressRegionParameter,
		AddressPostalCodeParameter,
		PrimaryKeyParameter,
		CustomProfileStyleParameter,
	}.ToImmutableHashSet(StringComparer.InvariantCultureIgnoreCase);

	/// <summary>
	/// DistinctBy keeps the first record seen for each Id and drops any later rows that share it.
	/// For example, two rows with Id 7 yield only the first one.
	/// </summary>
	public static IAsyncEnumerable<Contact> ListAsync(
			string                  ConnectionString,
			DatabaseConnectionType  ConnectionType,
			string                  Schema,
		    CancellationToken       Token       =   default)
	{
		return ListInternalAsync(ConnectionString, ConnectionType, Schema, Token)
			.DistinctBy(x => x.Id);
	}

	private static IAsyncEnumerable<Contact> ListInternalAsync(
			string                  ConnectionString,
			DatabaseConnectionType  ConnectionType,
			string                  Schema,
		    CancellationToken       Token       =   default)
	{
		// Doubling each ']' keeps the schema name from closing the bracketed identifier early. For
		// example, "a]b" becomes "[a]]b]" in the query.
		string SafeSchema = Schema?.Replace("]", "]]");

		string SQL = $"""
			SELECT      *
			FROM        [{SafeSchema}].[Contact]
			""";

		// The query selects every column, so any column outside StandardColumns is still available
		// for GetCustomValues.
		return LegacyParser.ListAsync<Contact>(ConnectionString, ConnectionType, Parser, SQL, Token);
	}
}

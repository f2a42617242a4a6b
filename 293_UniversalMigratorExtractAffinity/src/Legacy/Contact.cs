/*
 * Maps rows of a legacy contact table into immutable Contact records and streams them to callers.
 * ListAsync builds one compile-time SELECT that names every column. It passes that query, the
 * connection details and the private Parser to LegacyParser.ListAsync, which applies Parser to
 * produce each record. Parser reads each column through the same Contact_Fields member that names
 * it in the query. It trims text and turns the deletion flag, the default-address code and the
 * audit columns into typed values. Adding a property therefore means changing the record, Parser
 * and the SELECT list together.
 */
using System;
using System.Collections.Generic;
using System.Linq;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Affinity.Legacy
{
	internal partial record Contact : 
		LegacyRecord<long>
	{
		/// <summary>
		/// Foreign key held as long? and filled through DefaultIsNull, unlike Id, which Parser
		/// assigns straight from TryParseLong; ClientId follows the same pattern as this one.
		/// </summary>
		public required long? ParentContactId { get; init; }
		/// <summary>
		/// Non-nullable text properties, each filled by Parser from TryParseString with IsTrimmed
		/// set, so values carry no leading or trailing whitespace from the source column. Because
		/// every property is required, an object initializer that leaves one out does not compile,
		/// which keeps Parser in step with this list.
		/// </summary>
		public required string ReferenceCode { get; init; }
		/// <summary>
		/// Name is the value added to the debugger display; the first, middle and last parts come
		/// from their own columns rather than being split from it.
		/// </summary>
		public required string Name { get; init; }
		public required string Name_Short { get; init; }
		public required string Name_Long { get; init; }
		public required string Prefix { get; init; }
		public required string Title { get; init; }
		public required string Custom_Name_Title { get; init; }
		public required string Name_First { get; init; }
		public required string Name_Middle { get; init; }
		public required string Name_Last { get; init; }
		/// <summary>
		/// Three parallel address blocks (standard, postal and registered), each read from its own
		/// street, city, state, postcode and country columns; each block has a single street line.
		/// </summary>
		public required string Address_Standard_Street_1 { get; init; }
		public required string Address_Standard_City { get; init; }
		public required string Address_Standard_Region { get; init; }
		public required string Address_Standard_PostalCode { get; init; }
		public required string Address_Standard_Country { get; init; }
		public required string Address_Postal_Street_1 { get; init; }
		public required string Address_Postal_City { get; init; }
		public required string Address_Postal_Region { get; init; }
		public required string Address_Postal_PostalCode { get; init; }
		public required string Address_Postal_Country { get; init; }
		public required string Address_Registered_Street_1 { get; init; }
		public required string Address_Registered_City { get; init; }
		public required string Address_Registered_Region { get; init; }
		public required string Address_Registered_PostalCode { get; init; }
		public required string Address_Registered_Country { get; init; }
		public required string PostOffice_Dx { get; init; }
		public required string PostOffice_DxLoc { get; init; }
		public required string PostOffice_DxRegion { get; init; }
		/// <summary>
		/// Unlike the other address fields this is not kept as text: Parser trims the Default_Add
		/// column and converts it with ContactDefaultAddresses.Parse.
		/// </summary>
		public required ContactDefaultAddress Address_Default { get; init; }
		/// <summary>
		/// Phone_Direct is read from the Ph_Other column and Website from Url; the remaining phone
		/// and email properties take the column with the matching name.
		/// </summary>
		public required string Phone_Work { get; init; }
		public required string Phone_Home { get; init; }
		public required string Phone_Fax { get; init; }
		public required string Phone_Mobile { get; init; }
		public required string Phone_Direct { get; init; }
		public required string Email1 { get; init; }
		public required string Email2 { get; init; }
		public required string Email3 { get; init; }
		public required string Website { get; init; }
		public required long? ClientId { get; init; }
		public required string Note { get; init; }
		public required string Custom_Acn { get; init; }
		public required string Custom_Abn { get; init; }
		public required string Custom_Tfn { get; init; }
		/// <summary>
		/// Nullable; Parser takes the Birthday column through TryParseDateTime and then
		/// DefaultIsNull.
		/// </summary>
		public required DateTime? Custom_DateOfBirth { get; init; }
		public required string Custom_BsbNumber { get; init; }
		public required string Custom_AccountNumber { get; init; }
		public required string Custom_AccountName { get; init; }
		public required string Custom_EftAccountName { get; init; }
		public required string Custom_BankName { get; init; }
		public required string Custom_CliNetPassword { get; init; }
		public required string Custom_International_BranchCode { get; init; }
		public required string Custom_International_AccountNumber { get; init; }
		public required string Custom_SwiftCode { get; init; }
		public required string Custom_ContactType { get; init; }
		public required string Custom_Name_Search { get; init; }
		public required string Custom_Gender { get; init; }
		public required string Custom_Occupation { get; init; }
		/// <summary>
		/// Derived rather than copied: Parser sets it to the negation of Context.Inactive on the
		/// Is_Deleted column, so a row that Inactive reports as inactive yields false.
		/// </summary>
		public required bool IsActive { get; init; }
		/// <summary>
		/// Audit fields, and the only nullable strings in the record. Created_At,
		/// Created_By_UserReferenceCode and Updated_At come from the dedicated Created_Date,
		/// Created_By and Mod_Date helpers, while Updated_By_UserReferenceCode is read as ordinary
		/// trimmed text.
		/// </summary>
		public required string? Updated_By_UserReferenceCode { get; init; }
		public required DateTime? Updated_At { get; init; }
		public required string? Created_By_UserReferenceCode { get; init; }
		public required DateTime? Created_At { get; init; }

		/// <summary>
		/// Extends the base debugger display by adding the contact's Name to the builder's Data, so
		/// it appears alongside whatever the base record contributes.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Name);

		/// <summary>
		/// Turns the current row held by Context into one Contact. Each value is requested by its
		/// Contact_Fields member rather than by its position in this initializer, so the
		/// initializer order need not match the SELECT order. The SELECT in ListAsync must still
		/// list every column read here. The Title column feeds both Title and Custom_Name_Title.
		/// </summary>
		private static Contact Parser(DataReaderParserContext Context)
			=> new()
			{
                Id = Context.TryParseLong(Contact_Fields.Contact_ID),
				IsActive = !Context.Inactive(Contact_Fields.Is_Deleted),
				ParentContactId = Context.TryParseLong(Contact_Fields.Parent_Contact_ID).DefaultIsNull(),
				ReferenceCode = Context.TryParseString(Contact_Fields.Contact_Code, IsTrimmed: true),
				Prefix = Context.TryParseString(Contact_Fields.Prefix, IsTrimmed: true),
				Name = Context.TryParseString(Contact_Fields.Contact_Name, IsTrimmed: true),
				Name_First = Context.TryParseString(Contact_Fields.First, IsTrimmed: true),
				Name_Middle = Context.TryParseString(Contact_Fields.Middle, IsTrimmed: true),
				Name_Last = Context.TryParseString(Contact_Fields.Last, IsTrimmed: true),
				Title = Context.TryParseString(Contact_Fields.Title, IsTrimmed: true),
				Address_Standard_Street_1 = Context.TryParseString(Contact_Fields.Add_Street, IsTrimmed: true),
				Address_Standard_City = Context.TryParseString(Contact_Fields.Add_City, IsTrimmed: true),
				Address_Standard_Region = Context.TryParseString(Contact_Fields.Add_State, IsTrimmed: true),
				Address_Standard_PostalCode = Context.TryParseString(Contact_Fields.Add_Postcode, IsTrimmed: true),
				Address_Standard_Country = Context.TryParseString(Contact_Fields.Add_Country, IsTrimmed: true),
				Address_Postal_Street_1 = Context.TryParseString(Contact_Fields.Postal_Street, IsTrimmed: true),
				Address_Postal_City = Context.TryParseString(Contact_Fields.Postal_City, IsTrimmed: true),
				Address_Postal_Region = Context.TryParseString(Contact_Fields.Postal_State, IsTrimmed: true),
				Address_Postal_PostalCode = Context.TryParseString(Contact_Fields.Postal_Postcode, IsTrimmed: true),
				Address_Postal_Country = Context.TryParseString(Contact_Fields.Postal_Country, IsTrimmed: true),
				Address_Registered_Street_1 = Context.TryParseString(Contact_Fields.Registered_Address, IsTrimmed: true),
				Address_Registered_City = Context.TryParseString(Contact_Fields.Registered_City, IsTrimmed: true),
				Address_Registered_Region = Context.TryParseString(Contact_Fields.Registered_State, IsTrimmed: true),
				Address_Registered_PostalCode = Context.TryParseString(Contact_Fields.Registered_Postcode, IsTrimmed: true),
				Address_Registered_Country = Context.TryParseString(Contact_Fields.Registered_Country, IsTrimmed: true),
				PostOffice_Dx = Context.TryParseString(Contact_Fields.DX, IsTrimmed: true),
				PostOffice_DxLoc = Context.TryParseString(Contact_Fields.DXLOC, IsTrimmed: true),
				PostOffice_DxRegion = Context.TryParseString(Contact_Fields.DXREGION, IsTrimmed: true),
				Address_Default = ContactDefaultAddresses.Parse(Context.TryParseString(Contact_Fields.Default_Add, IsTrimmed: true)),
				Phone_Work = Context.TryParseString(Contact_Fields.Ph_Work, IsTrimmed: true),
				Phone_Home = Context.TryParseString(Contact_Fields.Ph_Home, IsTrimmed: true),
				Phone_Fax = Context.TryParseString(Contact_Fields.Fax, IsTrimmed: true),
				Phone_Mobile = Context.TryParseString(Contact_Fields.Mobile, IsTrimmed: true),
				Phone_Direct = Context.TryParseString(Contact_Fields.Ph_Other, IsTrimmed: true),
				Email1 = Context.TryParseString(Contact_Fields.Email, IsTrimmed: true),
				Email2 = Context.TryParseString(Contact_Fields.Email2, IsTrimmed: true),
				Email3 = Context.TryParseString(Contact_Fields.Email3, IsTrimmed: true),
				Website = Context.TryParseString(Contact_Fields.Url, IsTrimmed: true),
				ClientId = Context.TryParseLong(Contact_Fields.Client_ID).DefaultIsNull(),
				Note = Context.TryParseString(Contact_Fields.Notes, IsTrimmed: true),
				Custom_Gender = Context.TryParseString(Contact_Fields.Gender, IsTrimmed: true),
				Custom_DateOfBirth = Context.TryParseDateTime(Contact_Fields.Birthday).DefaultIsNull(),
				Custom_BsbNumber = Context.TryParseString(Contact_Fields.BSB, IsTrimmed: true),
				Custom_AccountNumber = Context.TryParseString(Contact_Fields.AccNo, IsTrimmed: true),
				Custom_AccountName = Context.TryParseString(Contact_Fields.AccName, IsTrimmed: true),
				Custom_EftAccountName = Context.TryParseString(Contact_Fields.EFTAccName, IsTrimmed: true),
				Custom_BankName = Context.TryParseString(Contact_Fields.BankName, IsTrimmed: true),
				Custom_CliNetPassword = Context.TryParseString(Contact_Fields.CLINETPassword, IsTrimmed: true),
				Custom_International_BranchCode = Context.TryParseString(Contact_Fields.INT_BranchCode, IsTrimmed: true),
				Custom_International_AccountNumber = Context.TryParseString(Contact_Fields.INT_AccNo, IsTrimmed: true),
				Custom_SwiftCode = Context.TryParseString(Contact_Fields.INT_SwiftCode, IsTrimmed: true),
				Custom_ContactType = Context.TryParseString(Contact_Fields.Contact_Type, IsTrimmed: true),
				Custom_Occupation = Context.TryParseString(Contact_Fields.Occupation, IsTrimmed: true),
				Custom_Name_Search = Context.TryParseString(Contact_Fields.NameSearch, IsTrimmed: true),
				Name_Short = Context.TryParseString(Contact_Fields.ShortName, IsTrimmed: true),
				Name_Long = Context.TryParseString(Contact_Fields.LongName, IsTrimmed: true),
				Custom_Name_Title = Context.TryParseString(Contact_Fields.Title, IsTrimmed: true),
				Custom_Acn = Context.TryParseString(Contact_Fields.ACN, IsTrimmed: true),
				Custom_Abn = Context.TryParseString(Contact_Fields.ABN, IsTrimmed: true),
				Custom_Tfn = Context.TryParseString(Contact_Fields.TFN, IsTrimmed: true),
				Created_At = Context.Created_Date(Contact_Fields.Date_Created),
				Created_By_UserReferenceCode = Context.Created_By(Contact_Fields.Created_By),
				Updated_At = Context.Mod_Date(Contact_Fields.Date_Modified),
				Updated_By_UserReferenceCode = Context.TryParseString(Contact_Fields.Modified_By, IsTrimmed: true),
			};

		/// <summary>
		/// Returns the contacts of the source database as an async stream. It does no filtering of
		/// its own: the query has no WHERE clause, so rows flagged in Is_Deleted are returned too
		/// and reach callers with IsActive false. Leaving Token at default means the stream cannot
		/// be cancelled through it.
		/// </summary>
		public static IAsyncEnumerable<Contact> ListAsync(
			string ConnectionString,
			DatabaseConnectionType ConnectionType,
			CancellationToken Token = default
		)
		{
			// A const interpolated raw string, so every placeholder, Contact_Table included, must
			// be a compile-time constant string. The whole query is therefore fixed at compile
			// time and takes no runtime values or parameters. Its column list has to stay aligned
			// with what Parser reads.
			const string SQL = $"""
	SELECT {Contact_Fields.Contact_ID},
		{Contact_Fields.Parent_Contact_ID},
		{Contact_Fields.Contact_Code},
		{Contact_Fields.Contact_Name},
		{Contact_Fields.First},
		{Contact_Fields.Middle},
		{Contact_Fields.Last},
		{Contact_Fields.Prefix},
		{Contact_Fields.Title},
		{Contact_Fields.ShortName},
		{Contact_Fields.LongName},
		{Contact_Fields.NameSearch},
		{Contact_Fields.Add_Street},
		{Contact_Fields.Add_City},
		{Contact_Fields.Add_State},
		{Contact_Fields.Add_Postcode},
		{Contact_Fields.Add_Country},
		{Contact_Fields.Postal_Street},
		{Contact_Fields.Postal_City},
		{Contact_Fields.Postal_State},
		{Contact_Fields.Postal_Postcode},
		{Contact_Fields.Postal_Country},
		{Contact_Fields.Registered_Address},
		{Contact_Fields.Registered_City},
		{Contact_Fields.Registered_State},
		{Contact_Fields.Registered_Postcode},
		{Contact_Fields.Registered_Country},
		{Contact_Fields.DX},
		{Contact_Fields.DXLOC},
		{Contact_Fields.DXREGION},
		{Contact_Fields.Default_Add},
		{Contact_Fields.Ph_Work},
		{Contact_Fields.Ph_Home},
		{Contact_Fields.Fax},
		{Contact_Fields.Mobile},
		{Contact_Fields.Ph_Other},
		{Contact_Fields.Email},
		{Contact_Fields.Email2},
		{Contact_Fields.Email3},
		{Contact_Fields.Url},
		{Contact_Fields.Client_ID},
		{Contact_Fields.Notes},
		{Contact_Fields.ACN},
		{Contact_Fields.ABN},
		{Contact_Fields.TFN},
		{Contact_Fields.Contact_Type},
		{Contact_Fields.Occupation},
		{Contact_Fields.Gender},
		{Contact_Fields.Birthday},
		{Contact_Fields.BankName},
		{Contact_Fields.BSB},
		{Contact_Fields.AccNo},
		{Contact_Fields.AccName},
		{Contact_Fields.EFTAccName},
		{Contact_Fields.CLINETPassword},
		{Contact_Fields.INT_SwiftCode},
		{Contact_Fields.INT_BranchCode},
		{Contact_Fields.INT_AccNo},
		{Contact_Fields.Date_Created},
		{Contact_Fields.Created_By},
		{Contact_Fields.Date_Modified},
		{Contact_Fields.Modified_By},
		{Contact_Fields.Is_Deleted}
FROM {Contact_Table}
""";
			// Delegates connection, execution and row iteration to LegacyParser, passing Parser as
			// the per-row mapper along with the query, connection settings and token.
			return LegacyParser.ListAsync(
				ConnectionString,
				ConnectionType,
				Parser,
				SQL,
				Token
			);
		}
	}
}

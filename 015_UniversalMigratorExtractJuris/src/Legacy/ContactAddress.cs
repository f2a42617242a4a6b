/*
 * Reads every row of the "contacts" table into immutable ContactAddress records, one per row.
 * ListAsync passes a fixed SELECT and the private Parser to LegacyParser.ListAsync and returns the
 * resulting async stream. Parser maps each named column onto a property. The row's
 * "cm_contact_number" becomes the record key, and "c_number" is kept separately as ContactId.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Juris.Legacy
{
	/// <summary>
	/// Legacy contact model that contains basic contact information
	///</summary>
	internal record ContactAddress : LegacyRecord<long>
	{
		/// <summary>
		/// This is a different column from Id. Id is read from "cm_contact_number" and ContactId
		/// from "c_number", so the two values need not match for a row.
		/// </summary>
		public required long ContactId { get; init; }

		public required string Nickname { get; init; }

		public required string Phone { get; init; }

		public required string Fax { get; init; }

		public required string Email { get; init; }

		public required string CompanyName { get; init; }

		public required string ContactName { get; init; }

		public required string Address { get; init; }

		public required string City { get; init; }

		public required string State { get; init; }

		public required string Zip { get; init; }

		public required string Country { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		{
			// Adds only Nickname to the base display's data section. The address, phone and email
			// fields are left out of debugger views.
			return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Nickname);
		}

		/// <summary>
		/// Column names are the quoted identifiers of the SELECT list without their quotes, as the
		/// reader names the columns; changing one without the other breaks the lookup.
		/// </summary>
		private static ContactAddress Parser(DataReaderParserContext Context)
		{
			// Both numeric columns go through TryParseLong, and all eleven text columns go through
			// TryParseString with the same true flag, so every text field is read the same way.
			return new ContactAddress()
			{
				Id = Context.TryParseLong("cm_contact_number"),
				ContactId = Context.TryParseLong("c_number"),
				Nickname = Context.TryParseString("cm_nickname", true),
				Phone = Context.TryParseString("em_phone", true),
				Fax = Context.TryParseString("em_fax", true),
				Email = Context.TryParseString("em_email", true),
				CompanyName = Context.TryParseString("em_companyname_combined", true),
				ContactName = Context.TryParseString("em_firstname_lastname_combined", true),
				Address = Context.TryParseString("em_address_oneline", true),
				City = Context.TryParseString("c_city", true),
				State = Context.TryParseString("c_state", true),
				Zip = Context.TryParseString("c_zip", true),
				Country = Context.TryParseString("c_country", true)
			};
		}

		public static IAsyncEnumerable<ContactAddress> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
		{
			// The query has no WHERE or ORDER BY, so every contact row is returned, in whatever
			// order the database yields them.
			string Query = """
				SELECT "cm_contact_number", "c_number", "cm_nickname", "em_phone", "em_fax", "em_email", "em_companyname_combined", "em_firstname_lastname_combined", "em_address_oneline", "c_city", "c_state", "c_zip", "c_country"
				FROM "contacts"
				""";

			// This method returns the stream without awaiting it. The query text, Parser and token
			// are all handed to LegacyParser.ListAsync.
			return LegacyParser.ListAsync<ContactAddress>(ConnectionString, ConnectionType, Parser, Query, Token);
		}
	}
}

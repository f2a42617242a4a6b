/*
 * Defines the Contact record read from the legacy address-book store. It holds name parts,
 * company, four street lines with city, region, postal, county and country, a note, a privacy flag
 * and the audit fields inherited from AuditRecord. ListAsync hands the Schema.Contact query and
 * the private Parser to LegacyParser.ListAsync, which uses Parser to turn each result row into a
 * record. Parser is the one place where columns are bound to properties. A new column therefore
 * needs a property here, a Schema.Contact entry and a line in Parser.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.EnterpriseAddressBook.Legacy
{
	internal record Contact : AuditRecord
	{
		public required string LastName { get; init; }

		public required string FirstName { get; init; }

		public required string MiddleInitial { get; init; }

		public required string Suffix { get; init; }

		public required string Salutation { get; init; }

		public required string NickName { get; init; }

		public required string Title { get; init; }

		public required string CompanyName { get; init; }

		public required string Street_1 { get; init; }

		public required string Street_2 { get; init; }

		public required string Street_3 { get; init; }

		public required string Street_4 { get; init; }

		public required string City { get; init; }

		public required string Region { get; init; }

		public required string Postal { get; init; }

		public required string County { get; init; }

		public required string Country { get; init; }

		public required string Note { get; init; }

		/// <summary>
		/// Unlike Email.IsPrimary, this flag is nullable, because the parsed value passes through
		/// DefaultIsNull(default) before it is stored.
		/// </summary>
		public required bool? IsPrivate { get; init; }

		/// <summary>
		/// Adds first name, last name and company to the base debugger text, so a contact can still
		/// be recognised when it holds only a company or only a person's name.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(this.FirstName, this.LastName, this.CompanyName);

		/// <summary>
		/// Every string column is read with isName: true, including the street, postal and note
		/// columns. The two audit ids go through DefaultIsNull(default) and the two timestamps
		/// through OldIsNull, the same pattern Email.Parser uses.
		/// </summary>
		private static Contact Parser(DataReaderParserContext Context)
			=> new Contact
			{
				Id = Context.TryParseLong(Schema.Contact.Id),
				LastName = Context.TryParseString(Schema.Contact.LastName, isName: true),
				FirstName = Context.TryParseString(Schema.Contact.FirstName, isName: true),
				MiddleInitial = Context.TryParseString(Schema.Contact.MiddleInitial, isName: true),
				Suffix = Context.TryParseString(Schema.Contact.Suffix, isName: true),
				Salutation = Context.TryParseString(Schema.Contact.Salutation, isName: true),
				NickName = Context.TryParseString(Schema.Contact.NickName, isName: true),
				Title = Context.TryParseString(Schema.Contact.Title, isName: true),
				CompanyName = Context.TryParseString(Schema.Contact.CompanyName, isName: true),
				Street_1 = Context.TryParseString(Schema.Contact.Street_1, isName: true),
				Street_2 = Context.TryParseString(Schema.Contact.Street_2, isName: true),
				Street_3 = Context.TryParseString(Schema.Contact.Street_3, isName: true),
				Street_4 = Context.TryParseString(Schema.Contact.Street_4, isName: true),
				City = Context.TryParseString(Schema.Contact.City, isName: true),
				Region = Context.TryParseString(Schema.Contact.Region, isName: true),
				Postal = Context.TryParseString(Schema.Contact.Postal, isName: true),
				County = Context.TryParseString(Schema.Contact.County, isName: true),
				Country = Context.TryParseString(Schema.Contact.Country, isName: true),
				Note = Context.TryParseString(Schema.Contact.Note, isName: true),
				IsPrivate = Context.TryParseBool(Schema.Contact.IsPrivate).DefaultIsNull(default),
				Created_By = Context.TryParseLong(Schema.Contact.Created_By).DefaultIsNull(default),
				Created_At = Context.TryParseDateTime(Schema.Contact.Created_At).OldIsNull(),
				Updated_By = Context.TryParseLong(Schema.Contact.Updated_By).DefaultIsNull(default),
				Updated_At = Context.TryParseDateTime(Schema.Contact.Updated_At).OldIsNull(),
			};

		/// <summary>
		/// Rows come from the fixed Schema.Contact.Query, and the token is passed unchanged to
		/// LegacyParser.ListAsync.
		/// </summary>
		public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			string source = Schema.Contact.Query;
			return LegacyParser.ListAsync<Contact>(ConnectionString, ConnectionType, Parser, source, Token);
		}
	}
}

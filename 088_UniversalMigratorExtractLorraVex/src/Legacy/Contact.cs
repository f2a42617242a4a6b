/*
 * Reads legacy contacts from the rsnames table into Contact records. ListAsync passes its SQL, the
 * connection details and the private Parser to LegacyParser.ListAsync, which yields one Contact
 * per row. Parser reads each column by the alias the query gives it, and ContactGenders turns the
 * numeric gender code into an enum value. The audit stamps that AuditRecord requires come from the
 * created, modified, creator and lastuser columns.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.LorraVex.Legacy
{
	internal static class ContactGenders
	{
		/// <summary>
		/// Maps the legacy gendercode: 1 gives Male, 2 gives Female, and any other value, such as 0
		/// or null, gives Unknown.
		/// </summary>
		public static ContactGender Parse(long? Input)
		=> Input switch
		{
			1 => ContactGender.Male,
			2 => ContactGender.Female,
			_ => ContactGender.Unknown
		};
	}

	internal record Contact : AuditRecord
	{
		public required long NamesId { get; init; }
		public required bool IsCompany { get; init; }
		public required string? CompanyName { get; init; }
		public required string? Name_First { get; init; }
		public required string? Name_Last { get; init; }
		public required string? PrefixId { get; init; }
		public required string? SuffixId { get; init; }
		public required string? Name_Middle { get; init; }
		public required string? AKA_First { get; init; }
		public required string? AKA_Last { get; init; }
		public required string? AKA_Full { get; init; }
		public required string? SSN_Number { get; init; }
		public required string? TIN_Number { get; init; }
		public required DateOnly? Date_Of_Birth { get; init; }
		public required DateOnly? Date_Of_Death { get; init; }
		public required bool IsDeceased { get; init; }
		public required ContactGender Gender { get; init; }
		public required string? BarNumber { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(CompanyName);

		/// <summary>
		/// Builds one Contact from the current row. The last column feeds either Name_Last or
		/// CompanyName, depending on the isco flag, so for a given row only one of the two is set
		/// and the other stays null. Every column name read here must match a column or alias in
		/// the ListAsync query.
		/// </summary>
		static Contact Parser(DataReaderParserContext Context)
			=> new Contact
			{
				Id = Context.Id("Id"),

				NamesId = Context.TryParseLong("names_id"),

				IsCompany = !Context.TryParseBool("isco"),
				Name_First = Context.TryParseString("first", true),
				Name_Last = Context.TryParseBool("isco")
					? Context.TryParseString("last", true)
					: default,
				CompanyName = Context.TryParseBool("isco") == false
					? Context.TryParseString("last", true)
					: default,
				PrefixId = Context.TryParseString("prefix", true),
				SuffixId = Context.TryParseString("suffix", true),
				Name_Middle = Context.TryParseString("middle", true),
				AKA_First = Context.TryParseString("AKA_First", true),
				AKA_Last = Context.TryParseString("AKA_Last", true),
				AKA_Full = Context.TryParseString("AKA_Full", true),

				SSN_Number = Context.TryParseString("ssn", true),
				TIN_Number = Context.TryParseString("tin", true),
				Date_Of_Birth = Context.TryParseDateOnly("dob").OldIsNull(default),
				Date_Of_Death = Context.TryParseDateOnly("dod").OldIsNull(default),
				IsDeceased = Context.TryParseBool("dead"),
				Gender = ContactGenders.Parse(Context.TryParseLong("gendercode")),
				BarNumber = Context.TryParseString("BarNo", true),

				// Audit
				Created_At = Context.Created_At("created"),
				Updated_At = Context.Updated_At("modified"),
				Created_By_StaffId = Context.Created_By_StaffId("Created_By_StaffId"),
				Updated_By_StaffId = Context.Updated_By_StaffId("Updated_By_StaffId")
			};
		/// <summary>
		/// Returns every contact the query yields, and passes Token to LegacyParser so the read can
		/// be cancelled.
		/// </summary>
		public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// Returns one row per rsnames row. The LEFT JOIN to MigrationKVPs, matched on names_id
			// with Table 'rsnames', supplies contacts_id as the Id, and rows with no mapping are
			// still returned. The creator and lastuser columns are renamed to the staff-id aliases
			// that Parser reads.
			var sql = @"SELECT
			contacts.contacts_id 'Id',
              rsnames.names_id,
              rsnames.created,
	          rsnames.modified,
              rsnames.lastuser 'Updated_By_StaffId',
              rsnames.creator 'Created_By_StaffId',

              rsnames.isco,
              rsnames.last,
              rsnames.first,
              rsnames.prefix,
              rsnames.suffix,
              rsnames.middle,
              rsnames.AKA_First,
              rsnames.AKA_Last,
              rsnames.AKA_Full,

              rsnames.ssn,
              rsnames.tin,
              rsnames.dob,
              rsnames.dod,
              rsnames.dead,
              rsnames.gendercode,
              rsnames.BarNo
            FROM [rsnames]
            LEFT JOIN [MigrationKVPs] AS [contacts] ON [contacts].[Key] = rsnames.names_id AND [contacts].[Table] = 'rsnames'";
			return LegacyParser.ListAsync<Contact>(ConnectionString, ConnectionType, Parser, sql, Token);
		}
	}
}

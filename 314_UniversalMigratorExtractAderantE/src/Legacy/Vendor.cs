/*
 * Reads vendor rows from the legacy Contact table into Vendor records. ListAsync passes the query
 * text and the private Parser to LegacyParser, and the debugger text adds DisplayName to the base
 * record's.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy
{
	internal record Vendor : LegacyRecord<long>
	{
		public required Int64? Contact_Id { get; init; }
		public required String? DisplayName { get; init; }
		/// <summary>
		/// Gets the account number.
		/// </summary>
		public required String? AccountNumber { get; init; }
		public required String? TaxId { get; init; }
		public required DateTime? Updated_At { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(DisplayName);

		/// <summary>
		/// Contact_Id goes through ZeroIsNull, each string is read with the flag set to true, and
		/// Updated_At comes from the LAST_MODIFIED column.
		/// </summary>
		static Vendor Parser(DataReaderParserContext Context)
			=> new()
			{
				Id = Context.TryParseLong(nameof(Id)),
				Contact_Id = Context.TryParseLong(nameof(Contact_Id)).ZeroIsNull(),
				DisplayName = Context.TryParseString(nameof(DisplayName), true),
				AccountNumber = Context.TryParseString(nameof(AccountNumber), true),
				TaxId = Context.TryParseString(nameof(TaxId), true),
				Updated_At = Context.Last_Modified()
			};

		/// <summary>
		/// Uses the same Contact table and where names as the User query, adds IsVendor, and has no
		/// join.
		/// </summary>
		public static IAsyncEnumerable<Vendor> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
			=> LegacyParser.ListAsync<Vendor>(ConnectionString, ConnectionType, Parser, @"""Contact"" --where>{Contact_Id};Legacy;BillingContact;Client;IsActive;IsVendor", Token);
	}
}

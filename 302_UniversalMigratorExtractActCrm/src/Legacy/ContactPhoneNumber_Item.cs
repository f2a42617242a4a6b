using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Legacy
{
	///<summary>The <see cref="ContactPhoneNumber"/> model class.</summary>
	internal partial record ContactPhoneNumber : LegacyRecord<Guid>
	{
		///<summary>The phone number type.</summary>
		public required Guid TypeId { get; init; }

		///<summary>The person, if any.</summary>
		public required Guid? PersonId { get; init; }

		///<summary>The company, if any.</summary>
		public required Guid? CompanyId { get; init; }

		///<summary>The country code.</summary>
		public required string CountryCode { get; init; }

		///<summary>The value.</summary>
		public required string Value { get; init; }

		///<inheritdoc/>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).
				Data.Add(Value);

		/// <summary>
		/// Maps one row of the phone number query to a record, keyed by the row's own identifier
		/// and linked to a person, a company or both.
		/// </summary>
		private static ContactPhoneNumber Parser(System.Data.DataReaderParserContext Context) =>
			new()
			{
				Id = Context.TryParseGuid(contactphonenumber_ColumnNames),
				TypeId = Context.TypeId(contactphonenumber_ColumnNames),
				PersonId = Context.PersonId(contactphonenumber_ColumnNames).DefaultIsNull(),
				CompanyId = Context.CompanyId(contactphonenumber_ColumnNames).DefaultIsNull(),
				CountryCode = Context.TryParseString(contactphonenumber_ColumnNames.Country, notNull: true),
				Value = Context.TryParseString(contactphonenumber_ColumnNames.Value, notNull: true)
			};

		///<summary>Lists instances from the legacy database.</summary>
		///<param name="ConnectionString">The connection string.</param>
		///<param name="ConnectionType">The connection type.</param>
		///<param name="Token">A cancellation token.</param>
		///<returns>A list of the result set.</returns>
		public static IAsyncEnumerable<ContactPhoneNumber> ListAsync(string ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
			LegacyParser.ListAsync<ContactPhoneNumber>(ConnectionString, ConnectionType, Parser, contactphonenumber_Query, Token);
	}
}

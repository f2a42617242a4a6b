using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ActCrm.Legacy
{
	///<summary>The <see cref="ContactPostalAddress"/> model class.</summary>
	internal partial record ContactPostalAddress : LegacyRecord<Guid>
	{
		///<summary>The address type.</summary>
		public required Guid TypeId { get; init; }

		///<summary>The person, if any.</summary>
		public required Guid? PersonId { get; init; }

		///<summary>The company, if any.</summary>
		public required Guid? CompanyId { get; init; }

		///<summary>Street line 1.</summary>
		public required string Street1 { get; init; }

		///<summary>Street line 2.</summary>
		public required string Street2 { get; init; }

		///<summary>Street line 3.</summary>
		public required string Street3 { get; init; }

		///<summary>The city.</summary>
		public required string City { get; init; }

		///<summary>The state or region.</summary>
		public required string Region { get; init; }

		///<summary>The postal code.</summary>
		public required string PostalCode { get; init; }

		///<summary>The country.</summary>
		public required string Country { get; init; }

		///<inheritdoc/>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder) =>
			base.GetDebuggerDisplayBuilder(Builder).
				Data.Add(Street1);

		/// <summary>
		/// Maps one row of the postal address query to a record; each address part has its own
		/// column in the shared column-name set, and the row's identifier is the key.
		/// </summary>
		private static ContactPostalAddress Parser(System.Data.DataReaderParserContext Context) =>
			new()
			{
				Id = Context.TryParseGuid(contactpostaladdress_ColumnNames),
				TypeId = Context.TypeId(contactpostaladdress_ColumnNames),
				PersonId = Context.PersonId(contactpostaladdress_ColumnNames).DefaultIsNull(),
				CompanyId = Context.CompanyId(contactpostaladdress_ColumnNames).DefaultIsNull(),
				Street1 = Context.TryParseString(contactpostaladdress_ColumnNames.Street1, notNull: true),
				Street2 = Context.TryParseString(contactpostaladdress_ColumnNames.Street2, notNull: true),
				Street3 = Context.TryParseString(contactpostaladdress_ColumnNames.Street3, notNull: true),
				City = Context.TryParseString(contactpostaladdress_ColumnNames.City, notNull: true),
				Region = Context.TryParseString(contactpostaladdress_ColumnNames.Region, notNull: true),
				PostalCode = Context.TryParseString(contactpostaladdress_ColumnNames.PostalCode, notNull: true),
				Country = Context.TryParseString(contactpostaladdress_ColumnNames.Country, notNull: true)
			};

		///<summary>Lists instances from the legacy database.</summary>
		///<param name="ConnectionString">The connection string.</param>
		///<param name="ConnectionType">The connection type.</param>
		///<param name="Token">A cancellation token.</param>
		///<returns>A list of the result set.</returns>
		public static IAsyncEnumerable<ContactPostalAddress> ListAsync(string ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default) =>
			LegacyParser.ListAsync<ContactPostalAddress>(ConnectionString, ConnectionType, Parser, contactpostaladdress_Query, Token);
	}
}

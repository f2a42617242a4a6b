/*
 * Reads every row of dbo.AddressPostal_2 into AddressPostal_2 records, following the same pattern
 * as AddressPostal. In place of that record's extra ids and dates, this record has a display
 * order, state, comment and parcel id. ListAsync pairs a select-all query with the static Parser
 * and hands both to LegacyParser.ListAsync. Parser maps the named columns of one row onto a
 * record, and PrintMembers supplies the text that ToString wraps in braces.
 */
using System;
using System.Collections.Generic;
using System.Data.Common;
using System.Diagnostics.CodeAnalysis;
using System.Linq;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.WelnoVo.Legacy
{
	record AddressPostal_2 : LegacyRecord<String>
	{
		/// <summary>
		/// This is a plain Int64 rather than a nullable value, so the display order read from
		/// AddressPostal_2_DisplayOrder is stored as a 64-bit number.
		/// </summary>
		public required Int64 DisplayOrder { get; init; }
		public required String ContactId { get; init; }
		public required String Street_1 { get; init; }
		public required String Street_2 { get; init; }
		public required String City { get; init; }
		public required String State { get; init; }
		public required String PostalCode { get; init; }
		public required String County { get; init; }
		public required String Comment { get; init; }
		public required String ParcelId { get; init; }

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Street_1);

		private static AddressPostal_2 Parser(DataReaderParserContext Context)
		{
			// The ContactId property is filled from the Contact_Id column, so the property name
			// and the column name differ here.
			var Result = new AddressPostal_2()
			{
				Id = Context.TryParseString("AddressPostal_2_Id"),
				DisplayOrder = Context.TryParseLong("AddressPostal_2_DisplayOrder"),
				ContactId = Context.TryParseString("Contact_Id"),
				Street_1 = Context.TryParseString("Street_1"),
				Street_2 = Context.TryParseString("Street_2"),
				City = Context.TryParseString("City"),
				State = Context.TryParseString("State"),
				PostalCode = Context.TryParseString("PostalCode"),
				County = Context.TryParseString("County"),
				Comment = Context.TryParseString("Comment"),
				ParcelId = Context.TryParseString("ParcelId"),
			};

			return Result;
		}

		public static IAsyncEnumerable<AddressPostal_2> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			var Sql
				= """
					Select  * From (
					    Select  *
					    From dbo.AddressPostal_2
					) InitialQuery
				""";
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
		}

		public override String ToString()
		{
			var Builder = new StringBuilder()
				.Append($"{nameof(AddressPostal_2)} {{ ");

			if (PrintMembers(Builder)) Builder.Append(' ');

			return Builder.Append('}').ToString();
		}

		/// <summary>
		/// With DisplayOrder 3 and ContactId C1, the text starts "AddressPostal_2.DisplayOrder: 3
		/// AddressPostal_2.ContactId: C1 ". Entries are separated only by a space, and the last
		/// one, ParcelId, has no trailing space.
		/// </summary>
		protected override Boolean PrintMembers(StringBuilder builder)
		{
			// Base members come first, and they are followed by a comma only when the base reports
			// that it wrote something.
			if (base.PrintMembers(builder)) builder.Append(", ");

			builder.Append($"{nameof(AddressPostal_2)}.{nameof(DisplayOrder)}: {DisplayOrder} ");
			builder.Append($"{nameof(AddressPostal_2)}.{nameof(ContactId)}: {ContactId} ");
			builder.Append($"{nameof(AddressPostal_2)}.{nameof(Street_1)}: {Street_1} ");
			builder.Append($"{nameof(AddressPostal_2)}.{nameof(Street_2)}: {Street_2} ");
			builder.Append($"{nameof(AddressPostal_2)}.{nameof(City)}: {City} ");
			builder.Append($"{nameof(AddressPostal_2)}.{nameof(State)}: {State} ");
			builder.Append($"{nameof(AddressPostal_2)}.{nameof(PostalCode)}: {PostalCode} ");
			builder.Append($"{nameof(AddressPostal_2)}.{nameof(County)}: {County} ");
			builder.Append($"{nameof(AddressPostal_2)}.{nameof(Comment)}: {Comment} ");
			builder.Append($"{nameof(AddressPostal_2)}.{nameof(ParcelId)}: {ParcelId}");

			return true;
		}
	}
}

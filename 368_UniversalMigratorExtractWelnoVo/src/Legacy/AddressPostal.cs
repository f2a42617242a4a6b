/*
 * Reads every row of the dbo.AddressPostal table into immutable AddressPostal records and formats
 * them for logs and the debugger. ListAsync pairs a select-all query with the static Parser and
 * hands both to LegacyParser.ListAsync. Parser builds one record from one row by reading named
 * columns through the DataReaderParserContext. ToString and PrintMembers replace the record's
 * generated text so that each member is tagged with the type name.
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
	record AddressPostal : LegacyRecord<String>
	{
		public required String Contact_Id { get; init; }
		public required String ARoot_Id { get; init; }
		public required String AComp_Id { get; init; }
		public required String Street_1 { get; init; }
		public required String Street_2 { get; init; }
		public required String City { get; init; }
		public required String Region { get; init; }
		public required String County { get; init; }
		public required String PostalCode { get; init; }
		public required String Created_By_Id { get; init; }
		/// <summary>
		/// Created_At and Updated_At are the only nullable members here; a null date interpolates
		/// as an empty string in PrintMembers.
		/// </summary>
		public required DateOnly? Created_At { get; init; }
		public required DateOnly? Updated_At { get; init; }

		/// <summary>
		/// Appends Street_1 after whatever the base builder already shows.
		/// </summary>
		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Street_1);

		/// <summary>
		/// Every required member, plus the base Id from the AddressPostal_Id column, must be
		/// assigned in this initializer or it will not compile. The column names must match those
		/// returned by the Select * in ListAsync.
		/// </summary>
		private static AddressPostal Parser(DataReaderParserContext Context)
		{
			var Result = new AddressPostal()
			{
				Id = Context.TryParseString("AddressPostal_Id"),
				Contact_Id = Context.TryParseString("Contact_Id"),
				ARoot_Id = Context.TryParseString("ARoot_Id"),
				AComp_Id = Context.TryParseString("AComp_Id"),
				Street_1 = Context.TryParseString("Street_1"),
				Street_2 = Context.TryParseString("Street_2"),
				City = Context.TryParseString("City"),
				Region = Context.TryParseString("Region"),
				County = Context.TryParseString("County"),
				PostalCode = Context.TryParseString("PostalCode"),
				Created_By_Id = Context.TryParseString("Created_By_Id"),
				Created_At = Context.TryParseDateOnly("Created_At"),
				Updated_At = Context.TryParseDateOnly("Updated_At")
			};

			return Result;
		}

		public static IAsyncEnumerable<AddressPostal> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// The inner select is wrapped as the derived table InitialQuery, and the outer Select
			// * passes its columns through unchanged.
			var Sql
				= """
					Select  * From (
					    Select  *
					    From dbo.AddressPostal
					) InitialQuery
				""";
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Sql, Token);
		}

		public override String ToString()
		{
			var Builder = new StringBuilder()
				.Append($"{nameof(AddressPostal)} {{ ");

			// PrintMembers always returns true, so a space always separates the last member from
			// the closing brace.
			if (PrintMembers(Builder)) Builder.Append(' ');

			return Builder.Append('}').ToString();
		}

		protected override Boolean PrintMembers(StringBuilder builder)
		{
			if (base.PrintMembers(builder)) builder.Append(", ");

			// Entries are separated only by a trailing space, not a comma. For example, with
			// Contact_Id C7 the text reads "AddressPostal.Contact_Id: C7 AddressPostal.ARoot_Id:
			// ...", and it ends with "AddressPostal.Updated_At: " when that date is null.
			builder.Append($"{nameof(AddressPostal)}.{nameof(Contact_Id)}: {Contact_Id} ");
			builder.Append($"{nameof(AddressPostal)}.{nameof(ARoot_Id)}: {ARoot_Id} ");
			builder.Append($"{nameof(AddressPostal)}.{nameof(AComp_Id)}: {AComp_Id} ");
			builder.Append($"{nameof(AddressPostal)}.{nameof(Street_1)}: {Street_1} ");
			builder.Append($"{nameof(AddressPostal)}.{nameof(Street_2)}: {Street_2} ");
			builder.Append($"{nameof(AddressPostal)}.{nameof(City)}: {City} ");
			builder.Append($"{nameof(AddressPostal)}.{nameof(Region)}: {Region} ");
			builder.Append($"{nameof(AddressPostal)}.{nameof(County)}: {County} ");
			builder.Append($"{nameof(AddressPostal)}.{nameof(PostalCode)}: {PostalCode} ");
			builder.Append($"{nameof(AddressPostal)}.{nameof(Created_By_Id)}: {Created_By_Id} ");
			builder.Append($"{nameof(AddressPostal)}.{nameof(Created_At)}: {Created_At} ");
			builder.Append($"{nameof(AddressPostal)}.{nameof(Updated_At)}: {Updated_At}");

			return true;
		}
	}
}

/*
 * Reads every row of the legacy Contacts table and turns each into an immutable Contact record for
 * migration. ListAsync supplies the query and hands the Parser delegate to LegacyParser.ListAsync,
 * which calls Parser once per row with a DataReaderParserContext. Parser reads each column through
 * the Contact_ column references and converts it with the context's parse helpers. The debugger
 * display shows the three name parts and the email alongside whatever the base record adds.
 */
using System.Linq.Expressions;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static UniversalMigrator.Storage.Legacy.ParsingExtensions;

#nullable enable

namespace UniversalMigrator.Extract.Alvonix.Legacy
{
	internal partial record Contact : LegacyRecord<long>
	{
		/// <summary>
		/// Every property is required, so the compiler rejects any object initializer that leaves
		/// one unset; a new property here must also be assigned in Parser.
		/// </summary>
		public required long ContactTypeId { get; init; }
		public required long? GenderId { get; init; }
		public required long? EthnicityId { get; init; }
		public required long? EyeColorId { get; init; }
		public required long? HairColorId { get; init; }
		public required string? DisplayNumber_Internal { get; init; }
		public required string? DisplayNumber_External { get; init; }
		public required string? Name1 { get; init; }
		public required string? Name2 { get; init; }
		public required string? Name3 { get; init; }
		public required string? MaidenName { get; init; }
		public required string? MaritalStatus { get; init; }
		public required string? Title { get; init; }
		public required string? Phone_Day { get; init; }
		public required string? Phone_Evening { get; init; }
		public required string? Phone_Cell { get; init; }
		public required string? Fax { get; init; }
		public required string? Email { get; init; }
		public required string? Custom_SSN { get; init; }
		public required DateTime? Custom_DateOfBirth { get; init; }
		public required string? Custom_AlienNumber { get; init; }
		public required long Custom_GenderId { get; init; }
		public required DateTime Created_At { get; init; }
		public required DateTime Updated_At { get; init; }
		public required string? Custom_Birth_City { get; init; }
		public required string? Custom_Birth_Region { get; init; }
		public required string? Custom_Birth_Country { get; init; }
		public required string? Custom_Nationality { get; init; }

		public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		{
			// The base builder output comes first, then the three name parts go into the data
			// section and Email into the postfix.
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data
				.Add([Name1, Name2, Name3])
				.Postfix
				.Add(Email);
		}

		/// <summary>
		/// Parser builds one record from the current row. GenderId takes TryParseLong's result
		/// directly, while EthnicityId, HairColorId and EyeColorId also pass it through
		/// DefaultIsNull with 0. Custom_DateOfBirth passes TryParseDateTime's result through
		/// OldIsNull. Created_At and Updated_At use the context's CreationDate and UpdateDate
		/// helpers rather than a plain date parse.
		/// </summary>
		private static partial Contact Parser(DataReaderParserContext Context) =>
			new()
			{
				Id = Context.ClientId(Contact_.Id),

				ContactTypeId = Context.TypeId(Contact_.ContactTypeId),
				GenderId = Context.TryParseLong(Contact_.GenderId),
				EthnicityId = Context.TryParseLong(Contact_.EthnicityId).DefaultIsNull(0),
				HairColorId = Context.TryParseLong(Contact_.HairColorId).DefaultIsNull(0),
				EyeColorId = Context.TryParseLong(Contact_.EyeColorId).DefaultIsNull(0),

				Name1 = Context.TryParseString(Contact_.Name1),
				Name2 = Context.TryParseString(Contact_.Name2),
				Name3 = Context.TryParseString(Contact_.Name3),
				MaidenName = Context.TryParseString(Contact_.MaidenName),
				MaritalStatus = Context.TryParseString(Contact_.MaritalStatus),

				Phone_Day = Context.TryParseString(Contact_.Phone_Day),
				Phone_Evening = Context.TryParseString(Contact_.Phone_Evening),
				Phone_Cell = Context.TryParseString(Contact_.Phone_Cell),
				Fax = Context.TryParseString(Contact_.Fax),
				Email = Context.TryParseString(Contact_.Email),

				Created_At = Context.CreationDate(Contact_.CreateDate),
				Updated_At = Context.UpdateDate(Contact_.UpdateDate),

				Custom_AlienNumber = Context.TryParseString(Contact_.Custom_AlienNumber),
				DisplayNumber_External = Context.TryParseString(Contact_.DisplayNumber_External),
				DisplayNumber_Internal = Context.TryParseString(Contact_.DisplayNumber_Internal),
				Custom_SSN = Context.TryParseString(Contact_.Custom_SSN),
				Title = Context.TryParseString(Contact_.Title),
				Custom_DateOfBirth = Context.TryParseDateTime(Contact_.Custom_DateOfBirth).OldIsNull(),
				Custom_GenderId = Context.TryParseLong(Contact_.Custom_GenderId),
				Custom_Birth_City = Context.TryParseString(Contact_.Custom_Birth_City),
				Custom_Birth_Region = Context.TryParseString(Contact_.Custom_Birth_Region),
				Custom_Birth_Country = Context.TryParseString(Contact_.Custom_Birth_Country),
				Custom_Nationality = Context.TryParseString(Contact_.Custom_Nationality),
			};

		/// <summary>
		/// Returns an async stream, so rows are produced as the caller enumerates it, and Token is
		/// passed on to stop that enumeration.
		/// </summary>
		public static IAsyncEnumerable<Contact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// SELECT * returns every column, and Parser picks the ones it needs; ORDER BY
			// ContactId yields the records in ascending id order.
			string Query = "SELECT * FROM Contacts ORDER BY ContactId;";

			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
		}
	}
}

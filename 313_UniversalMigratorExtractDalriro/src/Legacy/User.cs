/*
 * Maps rows of the legacy user query into User records carrying login, email, office link, name
 * parts and audit timestamps. ListAsync takes the query from Context_Dalriro.User() and hands it
 * with Parser to LegacyParser.ListAsync, which calls Parser for each row.
 */
using Framework;
using System;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Dalriro.Legacy
{
	internal record User : UniversalMigrator.Storage.Legacy.LegacyRecord<long>, IEquatable<User>
	{
		public required String Login { get; init; }
		public required String Email { get; init; }
		public required Boolean IsActive { get; init; }
		public required Int64? OfficeId { get; init; }
		public required String Name { get; init; }
		public required String? FirstName { get; init; }
		public required String? MiddleName { get; init; }
		public required String? LastName { get; init; }
		public required DateTime? Created_At { get; init; }

		public required DateTime? Updated_At { get; init; }

		
		
		/// <summary>
		/// The debugger display shows Name as data and Email as a postfix, after the base output.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(Name).Postfix.Add(Email);

		
		
		/// <summary>
		/// Name is read from its own Name column and is not assembled from FirstName, MiddleName
		/// and LastName, so the two can differ. OfficeId is filled by TryParseLong. Login, Email
		/// and the three name parts are filled by TryParseString with the same second argument.
		/// </summary>
		private static User Parser(DataReaderParserContext Context) => new()
		{
			Id = Context.Id(Context_Dalriro.Id),
			Login = Context.TryParseString(Context_Dalriro.Login, true),
			Email = Context.TryParseString(Context_Dalriro.Email, true),
			IsActive = Context.IsActive(Context_Dalriro.Is_Active),
			OfficeId = Context.TryParseLong(Context_Dalriro.Office_Id),
			Name = Context.Name(Context_Dalriro.Name),
			FirstName = Context.TryParseString(Context_Dalriro.First_Name, true),
			MiddleName = Context.TryParseString(Context_Dalriro.Middle_Name, true),
			LastName = Context.TryParseString(Context_Dalriro.Last_Name, true),
			Created_At = Context.Created_At(Context_Dalriro.Created_At),
			Updated_At = Context.Updated_At(Context_Dalriro.Updated_At),
		};
		public static IAsyncEnumerable<User> ListAsync(String ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			String? _sqlCommand = Context_Dalriro.User();
			return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<User>(ConnectionString, ConnectionType, Parser, _sqlCommand, Token);
		}
	}
}

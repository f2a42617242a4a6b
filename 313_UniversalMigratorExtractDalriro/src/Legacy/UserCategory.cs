/*
 * Maps rows of the legacy user-category query into UserCategory records. ListAsync pairs the text
 * from Context_Dalriro.User_Category() with the private Parser for LegacyParser.ListAsync.
 */
using Framework;
using System;
using System.Collections.Generic;
using System.Threading;

namespace UniversalMigrator.Extract.Dalriro.Legacy
{
	internal record UserCategory : UniversalMigrator.Storage.Legacy.LegacyRecord<long>, IEquatable<UserCategory>
	{
		public required String ReferenceCode { get; init; }
		public required String Subject { get; init; }
		public required String Description { get; init; }
		/// <summary>
		/// TeamName is the only nullable string here and is filled through TryParseString.
		/// </summary>
		public required String? TeamName { get; init; }
		public required Boolean IsActive { get; init; }
		/// <summary>
		/// Unlike the other properties, these timestamps are not required, so object initializers
		/// may leave them out. Parser still sets both.
		/// </summary>
		public DateTime? Created_At { get; init; }

		public DateTime? Updated_At { get; init; }

		
		
		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode, Description);

		
		
		/// <summary>
		/// The reference code comes from the User_Category_Reference_Code column, not
		/// Reference_Code. The Name column fills Subject, while the Description column fills
		/// Description.
		/// </summary>
		private static UserCategory Parser(DataReaderParserContext Context) => new()
		{
			Id = Context.Id(Context_Dalriro.Id),
			IsActive = Context.IsActive(Context_Dalriro.Is_Active),
			ReferenceCode = Context.ReferenceCode(Context_Dalriro.User_Category_Reference_Code),
			Subject = Context.Name(Context_Dalriro.Name),
			Description = Context.Description(Context_Dalriro.Description),
			TeamName = Context.TryParseString(Context_Dalriro.Team_Name, true),
			Created_At = Context.Created_At(Context_Dalriro.Created_At),
			Updated_At = Context.Updated_At(Context_Dalriro.Updated_At),
		};

		public static IAsyncEnumerable<UserCategory> ListAsync(String ConnectionString, UniversalMigrator.Storage.DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			String? _sqlCommand = Context_Dalriro.User_Category();
			return UniversalMigrator.Storage.Legacy.LegacyParser.ListAsync<UserCategory>(ConnectionString, ConnectionType, Parser, _sqlCommand, Token);
		}
	}
}

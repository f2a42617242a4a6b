/*
 * Reads user rank rows from a legacy database as UserRank records. ListAsync passes a query text
 * and the private Parser to LegacyParser, and the debugger text is left as the base record's.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.AderantExpert.Legacy
{
	internal record UserRank : LegacyRecord<long>
	{
		public required Int64 User_Id { get; init; }

		public required String? UserRank_Id { get; init; }

		public required DateTime? Updated_At { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
			=> base.GetDebuggerDisplayBuilder(Builder);

		/// <summary>
		/// User_Id and Id are read from the same Id column, so they hold the same value. Updated_At
		/// comes from the LAST_MODIFIED column.
		/// </summary>
		static UserRank Parser(DataReaderParserContext Context)
			=> new()
			{
				Id = Context.TryParseLong(nameof(Id)),
				User_Id = Context.TryParseLong(nameof(Id)),
				UserRank_Id = Context.TryParseString(nameof(UserRank_Id), true),
				Updated_At = Context.Last_Modified()
			};

		/// <summary>
		/// The query joins AspNetUserRank to AspNetUser and to RankTypeCode through equality
		/// conditions in its where part.
		/// </summary>
		public static IAsyncEnumerable<UserRank> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
			=> LegacyParser.ListAsync<UserRank>(ConnectionString, ConnectionType, Parser, @"""AspNetUserRank"", ""AspNetUser"", ""RankTypeCode"" --where>""AspNetUserRank"".""AspNetUser_Id"" = ""AspNetUser"".""AspNetUser_Id"" and ""AspNetUserRank"".""RankTypeCode_Id"" = ""RankTypeCode"".""RankTypeCode_Id"";Legacy;Rank1..SimplifyRanks", Token);
	}
}

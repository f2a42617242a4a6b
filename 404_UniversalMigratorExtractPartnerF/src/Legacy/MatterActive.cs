/*
 * Loads active matters from a legacy database as MatterActive records keyed by client and matter
 * number. ListAsync uses Storage.Matter.SELECT_Active and hands it, with the private Parser, to
 * LegacyParser.ListAsync, then returns that sequence directly. Unlike MatterArchived, this type
 * keeps the practice area, branch and correspondence address as numeric ids, and it carries the
 * fee earner, partner and supervisor user ids.
 */
using System;
using System.Collections.Generic;
using System.Collections.Immutable;
using System.Threading;
using System.Diagnostics.CodeAnalysis;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using Framework;

namespace UniversalMigrator.Extract.PartnerForWindows.Legacy
{
	internal record MatterActive : MatterBase
	{
		protected override Type EqualityContract => typeof(MatterActive);
		/// <summary>
		/// Required init properties force Parser's object initializer to set every one of them, and
		/// leaving one out fails to compile.
		/// </summary>
		public required long CustomMatter_AddressId { get; init; }
		public required string FeeEarnerUserId { get; init; }
		public required string PartnerUserId { get; init; }
		public required string SupervisorUserId { get; init; }
		public required long PracticeAreaId { get; init; }
		public required long BranchId { get; init; }

		private static MatterActive Parser(DataReaderParserContext Context)
		{
			// The client id and matter number are read once and reused for both the composite Id
			// and the ClientId and MatterNumber properties, so the key and those fields always
			// agree; for client "C1" and number 7, Id is ("C1", 7).
			var clientId = Context.TryParseString(Storage.Matter.ClientId);
			var matterNumber = Context.TryParseLong(Storage.Matter.MatterNumber);
			return new MatterActive
			{
				Id = (clientId, matterNumber),
				PracticeAreaId = Context.TryParseLong(Storage.Matter.PracticeAreaId),
				BranchId = Context.TryParseLong(Storage.Matter.BranchId),
				FeeEarnerUserId = Context.TryParseString(Storage.Matter.FeeEarnerUserId),
				PartnerUserId = Context.TryParseString(Storage.Matter.PartnerUserId),
				SupervisorUserId = Context.TryParseString(Storage.Matter.SupervisorUserId),
				MatterNumber = matterNumber,
				ClientId = clientId,
				ReferenceCode = Context.TryParseString(Storage.Matter.ReferenceCode),
				Description = Context.TryParseString(Storage.Matter.Description),
				Notes = Context.TryParseString(Storage.Matter.Notes),
				CustomMatter_AddressId = Context.TryParseLong(Storage.Matter.CustomMatter_AddressId),
				CustomMatter_CorrAttentionTo = Context.TryParseString(Storage.Matter.CustomMatter_CorrAttentionTo),
				CustomMatter_CorrAddress1 = Context.TryParseString(Storage.Matter.CustomMatter_CorrAddress1),
				CustomMatter_CorrAddress2 = Context.TryParseString(Storage.Matter.CustomMatter_CorrAddress2),
				CustomMatter_CorrAddress3 = Context.TryParseString(Storage.Matter.CustomMatter_CorrAddress3),
				CustomMatter_CorrAddress4 = Context.TryParseString(Storage.Matter.CustomMatter_CorrAddress4),
				CustomMatter_CorrPostcode = Context.TryParseString(Storage.Matter.CustomMatter_CorrPostcode),
				CustomMatter_CorrDx = Context.TryParseString(Storage.Matter.CustomMatter_CorrDx),
				Created_At = Context.TryParseDateTime(Storage.Matter.Created_At).OldIsNull(),
				Updated_At = Context.TryParseDateTime(Storage.Matter.Updated_At).OldIsNull()
			};
		}

		public static IAsyncEnumerable<MatterActive> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// Only the query differs from MatterArchived.ListAsync, and SELECT_Active supplies the
			// columns that Parser reads through Storage.Matter.
			var sql = Storage.Matter.SELECT_Active;
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
		}
	}
}

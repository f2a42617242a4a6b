/*
 * Loads archived matters from a legacy database as MatterArchived records, reusing the
 * Storage.Matter columns with the SELECT_Archived query. ListAsync passes that query and the
 * private Parser to LegacyParser.ListAsync and returns its sequence. Where MatterActive stores
 * ids, this type keeps practice area and branch as text. It also adds the archive time, the
 * archiver id and a custom status, and it has no correspondence address id.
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
	internal record MatterArchived : MatterBase
	{
		protected override Type EqualityContract => typeof(MatterArchived);
		public required DateTime? Archived_At { get; init; }
		/// <summary>
		/// Nullable here, although Parser fills it from TryParseLong in the same way MatterActive
		/// fills its non-nullable id fields.
		/// </summary>
		public required long? Archived_ById { get; init; }
		public required string CustomStatus { get; init; }
		public required string PracticeArea { get; init; }
		public required string Branch { get; init; }

		private static MatterArchived Parser(DataReaderParserContext Context)
		{
			// Read once so that Id and the ClientId and MatterNumber properties share the same
			// values; client "C1" with number 7 gives Id ("C1", 7).
			var clientId = Context.TryParseString(Storage.Matter.ClientId);
			var matterNumber = Context.TryParseLong(Storage.Matter.MatterNumber);
			return new MatterArchived
			{
				Id = (clientId, matterNumber),
				CustomStatus = Context.TryParseString(Storage.Matter.CustomStatus),
				Archived_At = Context.TryParseDateTime(Storage.Matter.Archived_At).OldIsNull(),
				Archived_ById = Context.TryParseLong(Storage.Matter.Archived_ById),
				PracticeArea = Context.TryParseString(Storage.Matter.PracticeArea),
				Branch = Context.TryParseString(Storage.Matter.Branch),
				MatterNumber = matterNumber,
				ClientId = clientId,
				ReferenceCode = Context.TryParseString(Storage.Matter.ReferenceCode),
				Description = Context.TryParseString(Storage.Matter.Description),
				Notes = Context.TryParseString(Storage.Matter.Notes),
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

		public static IAsyncEnumerable<MatterArchived> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			// This follows the same loading path as MatterActive, and only the query and the
			// parser differ.
			var sql = Storage.Matter.SELECT_Archived;
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
		}
	}
}

/*
 * Loads grade reference rows from a legacy database as Grade records that carry only the Id and
 * Description inherited from __ReferenceBase. ListAsync passes Storage.Grade.SELECT and the
 * private Parser to LegacyParser.ListAsync and returns its sequence without awaiting it.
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
	internal record Grade : __ReferenceBase
	{
		/// <summary>
		/// Keeps Equals from matching other __ReferenceBase records that have the same Id and
		/// Description.
		/// </summary>
		protected override Type EqualityContract => typeof(Grade);

		private static Grade Parser(DataReaderParserContext Context)
		{
			return new Grade
			{
				Id = Context.IdLong(Storage.Grade.Id),
				Description = Context.Description(Storage.Grade.Description)
			};
		}

		public static IAsyncEnumerable<Grade> ListAsync(String ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
		{
			var sql = Storage.Grade.SELECT;
			return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
		}
	}
}

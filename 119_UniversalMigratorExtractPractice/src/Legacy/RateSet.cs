/*
 * Reads every rate set row into RateSet records through ListAsync, which gives an unfiltered
 * SELECT and the private Parser to LegacyParser.ListAsync. Parser maps the description, active
 * flag, deletion flag and audit columns of each row.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy
{
	internal record RateSet : AuditRecord<long>
	{
		public required string? Subject { get; init; }

		public required bool IsActive { get; init; }

		public required bool IsDeleted { get; init; }

		/// <summary>
		/// Shows Subject plus an enabled status taken from IsActive; IsDeleted is not part of the
		/// display.
		/// </summary>
		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Subject)
				.Status.IsEnabled(IsActive);
		}

		static RateSet Parser( DataReaderParserContext Context )
		{
			// IsDeleted is read through the context's IsDeleted helper from a shared column name
			// in Maps.Columns, while IsActive is a plain boolean parse of this table's own
			// active_ratst column, so the two flags are independent.
			return new RateSet()
			{
				Id = Context.TryParseLong( $"{Maps.Tables.RateSet}.id_ratst" ),
				Subject = Context.TryParseString( $"{Maps.Tables.RateSet}.description_ratst", true ),

				IsDeleted = Context.IsDeleted( $"{Maps.Tables.RateSet}.{Maps.Columns.IsDeleted}" ),
				IsActive = Context.TryParseBool( $"{Maps.Tables.RateSet}.active_ratst" ),
				UniqueId = Context.UniqueId( $"{Maps.Tables.RateSet}.{Maps.Columns.UniqueId}" ),
				Created_At = Context.CreatedOn( $"{Maps.Tables.RateSet}.created_date_ratst" ),
				Updated_At = Context.LastUpdatedOn( $"{Maps.Tables.RateSet}.last_updated_date_ratst" ),
				Created_By_UserName = Context.CreatedBy( $"{Maps.Tables.RateSet}.created_by_ratst" ),
				Updated_By_UserName = Context.LastUpdatedBy( $"{Maps.Tables.RateSet}.last_updated_by_ratst" ),
			};
		}

		public static IAsyncEnumerable<RateSet> ListAsync( string ConnectionString,
			DatabaseConnectionType ConnectionType, CancellationToken Token = default )
		{
			string Command = $"SELECT {Maps.Tables.RateSet}.* FROM {Maps.Tables.RateSet}";
			return LegacyParser.ListAsync( ConnectionString, ConnectionType, Parser, Command, Token );
		}
	}
}

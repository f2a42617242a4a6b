/*
 * Reads every row of the payment method table into PaymentMethod records. ListAsync builds an
 * unfiltered SELECT and hands it, with the private Parser delegate, to LegacyParser.ListAsync,
 * which calls Parser for each row to map table-qualified columns onto the id, subject and audit
 * fields.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.PracticeEvolve.Legacy
{
	internal record PaymentMethod : AuditRecord<long>
	{

		public required string Subject { get; init; }

		public override DisplayBuilder GetDebuggerDisplayBuilder( DisplayBuilder Builder )
		{
			return base.GetDebuggerDisplayBuilder(Builder)
				.Data.Add(Subject);
		}

		static PaymentMethod Parser( DataReaderParserContext Context )
		{
			// Subject is non-nullable, and the ! on its value only silences the compiler's
			// nullable warning; nothing here checks for null at runtime.
			return new PaymentMethod()
			{
				Id = Context.TryParseLong( $"{Maps.Tables.PaymentMethod}.id_pym" ),
				Subject = Context.TryParseString( $"{Maps.Tables.PaymentMethod}.description_pym", true )!,
				UniqueId = Context.UniqueId( $"{Maps.Tables.PaymentMethod}.{Maps.Columns.UniqueId}" ),
				Created_At = Context.CreatedOn( $"{Maps.Tables.PaymentMethod}.created_date_pym" ),
				Updated_At = Context.LastUpdatedOn( $"{Maps.Tables.PaymentMethod}.last_updated_date_pym" ),
				Created_By_UserName = Context.CreatedBy( $"{Maps.Tables.PaymentMethod}.created_by_pym" ),
				Updated_By_UserName = Context.LastUpdatedBy( $"{Maps.Tables.PaymentMethod}.last_updated_by_pym" ),
			};
		}

		public static IAsyncEnumerable<PaymentMethod> ListAsync( string ConnectionString,
			DatabaseConnectionType ConnectionType, CancellationToken Token = default )
		{
			string Command = $"SELECT {Maps.Tables.PaymentMethod}.* FROM {Maps.Tables.PaymentMethod}";
			return LegacyParser.ListAsync( ConnectionString, ConnectionType, Parser, Command, Token );
		}
	}
}

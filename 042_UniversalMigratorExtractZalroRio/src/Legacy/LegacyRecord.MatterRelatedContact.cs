/*
 * Reads rows of the Matrix table as MatterRelatedContact records by passing the query and Parser
 * to LegacyParser.ListAsync. Parser looks up each column by the alias the SELECT assigns, so a
 * change to either one must be matched in the other.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal record MatterRelatedContact : LegacyRecord<long>
{
	public required long? ContactId { get; init; }

	public required long? MatterId { get; init; }

	public required long? RoleId { get; init; }

	public required long DisplayOrder { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The debugger text is the base display followed by ContactId.
		return base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(ContactId);
	}

	private static MatterRelatedContact Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseLong("MtTC_Id"),
			ContactId = Context.TryParseLong("Matrix_Contact_id").DefaultIsNull(0),
			MatterId = Context.TryParseLong("Matrix_Matter_ID").DefaultIsNull(0),
			RoleId = Context.TryParseLong("Matrix_Role_ID").DefaultIsNull(0),
			DisplayOrder = Context.TryParseLong("MtTC_DisplayOrder"),
		};
	}

	public static IAsyncEnumerable<MatterRelatedContact> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The WHERE clause keeps only role ids 0 and 3, so Parser never sees a row with any other
		// Matrix_Role_ID. DisplayOrder comes from Matrix_OrderingID.
		const string sql = @"
SELECT Matrix_ID as MtTC_Id,
		Matrix_Contact_id as Matrix_Contact_id,
		Matrix_Matter_ID as Matrix_Matter_ID,
		Matrix_Role_ID as Matrix_Role_ID,
		Matrix_OrderingID as MtTC_DisplayOrder
FROM Matrix
WHERE Matrix_Role_ID in (0,3);";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}

/*
 * Reads the rows of the MatterToTribunal table as MatterRelatedCompanyRole records. ListAsync
 * passes its SQL and the private Parser to LegacyParser.ListAsync and returns that call's async
 * sequence. Parser finds each column by the MtTC_* alias the SELECT gives it, so an alias and its
 * lookup must be renamed together.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.ZalroRio.Legacy;

internal record MatterRelatedCompanyRole : LegacyRecord<long>
{
	public required long? ContactId { get; init; }

	public required long? MatterToTribunal_Id { get; init; }

	public required long? RoleId { get; init; }

	public required long DisplayOrder { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		// The debugger text is the base display with ContactId appended after it.
		return base.GetDebuggerDisplayBuilder(Builder).Postfix.AddExpression(ContactId);
	}

	private static MatterRelatedCompanyRole Parser(DataReaderParserContext Context)
	{
		return new()
		{
			Id = Context.TryParseLong("MtTC_Id"),
			MatterToTribunal_Id = Context.TryParseLong("MtTC_MtT_Id").DefaultIsNull(0),
			ContactId = Context.TryParseLong("MtTC_Contact_Id").ZeroIsNull(),
			RoleId = Context.TryParseLong("MtTC_Role_Id").DefaultIsNull(0),
			DisplayOrder = Context.TryParseLong("MtTC_DisplayOrder"),
		};
	}

	public static IAsyncEnumerable<MatterRelatedCompanyRole> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		// The query has no WHERE clause, and it selects the literal 0 as the display order, so
		// every record from it gets a DisplayOrder of 0.
		const string sql = @"
SELECT MatterToTribunal_Id as MtTC_Id,
		MatterToTribunal_MatterID as MtTC_MtT_Id,
		MatterToTribunal_Attorney as MtTC_Contact_Id,
		MatterToTribunal_Role as MtTC_Role_Id,
		0 as MtTC_DisplayOrder
FROM MatterToTribunal;";

		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, sql, Token);
	}
}

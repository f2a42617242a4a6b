/*
 * Reads practice area rows from a legacy database into immutable PracticeArea records, with the
 * same column mapping as MatterStage and Office. ListAsync passes the
 * Global.MP.Legacy.SQLStatementPracticeArea query and the private Parser to
 * LegacyParser.ListAsync, which uses Parser to build each record from a DataReaderParserContext.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal record PracticeArea : LegacyRecord<long>
{
	public required string ReferenceCode { get; init; }
	public required string Description { get; init; }
	public required long? DisplayOrder { get; init; }
	public required bool IsActive { get; init; }

	/// <summary>
	/// Keeps the base debugger display and adds ReferenceCode and Description to its data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(ReferenceCode, Description);

	/// <summary>
	/// DisplayOrder stays nullable. Description is filled through Context.Name from the
	/// Global.CO.Attribute.Name column.
	/// </summary>
	private static PracticeArea Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(Global.MP.Iterator.Id),
		DisplayOrder = Context.DisplayOrder(Global.MP.DisplayOrder.Dalriro),
		ReferenceCode = Context.ReferenceCode(Global.CO.Attribute.ReferenceCode),
		Description = Context.Name(Global.CO.Attribute.Name),
		IsActive = Context.IsActive(Global.MP.Generic.IsActive)
	};

	/// <summary>
	/// Nothing is awaited or enumerated here; LegacyParser's sequence is returned as is.
	/// </summary>
	public static IAsyncEnumerable<PracticeArea> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var SQLStatement = Global.MP.Legacy.SQLStatementPracticeArea;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQLStatement, Token);
	}
}

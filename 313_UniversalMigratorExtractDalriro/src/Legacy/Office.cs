/*
 * Reads office rows from a legacy database into immutable Office records, with the same column
 * mapping as MatterStage. Only the query differs: ListAsync passes
 * Global.MP.Legacy.SQLStatementOffice and the private Parser to LegacyParser.ListAsync, which
 * builds each record through Parser.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal record Office : LegacyRecord<long>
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
	/// DisplayOrder is nullable and comes from the Dalriro display-order column. Description is
	/// read through Context.Name from Global.CO.Attribute.Name.
	/// </summary>
	private static Office Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(Global.MP.Iterator.Id),
		DisplayOrder = Context.DisplayOrder(Global.MP.DisplayOrder.Dalriro),
		ReferenceCode = Context.ReferenceCode(Global.CO.Attribute.ReferenceCode),
		Description = Context.Name(Global.CO.Attribute.Name),
		IsActive = Context.IsActive(Global.MP.Generic.IsActive)
	};

	/// <summary>
	/// LegacyParser's sequence is returned without being awaited or enumerated here.
	/// </summary>
	public static IAsyncEnumerable<Office> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var SQLStatement = Global.MP.Legacy.SQLStatementOffice;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQLStatement, Token);
	}
}

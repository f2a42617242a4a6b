/*
 * Reads matter stage rows from a legacy database into immutable MatterStage records. ListAsync
 * takes the query text from Global.MP.Legacy.SQLStatement and passes it, with the private Parser,
 * to LegacyParser.ListAsync. LegacyParser then uses Parser to build each record from a
 * DataReaderParserContext.
 */
using System;
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Dalriro.Legacy;

internal record MatterStage : LegacyRecord<long>
{
	public required long? DisplayOrder { get; init; }
	public required string ReferenceCode { get; init; }
	public required string Description { get; init; }
	public required bool IsActive { get; init; }

	/// <summary>
	/// Keeps the base debugger display and adds ReferenceCode and Description to its data.
	/// </summary>
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder) => base.GetDebuggerDisplayBuilder(Builder)
		.Data.Add(ReferenceCode, Description);

	/// <summary>
	/// Id, DisplayOrder and IsActive are read from Global.MP columns, and the two text fields from
	/// Global.CO.Attribute columns. Description is filled through Context.Name.
	/// </summary>
	private static MatterStage Parser(DataReaderParserContext Context) => new()
	{
		Id = Context.Id(Global.MP.Iterator.Id),
		DisplayOrder = Context.DisplayOrder(Global.MP.DisplayOrder.Dalriro),
		ReferenceCode = Context.ReferenceCode(Global.CO.Attribute.ReferenceCode),
		Description = Context.Name(Global.CO.Attribute.Name),
		IsActive = Context.IsActive(Global.MP.Generic.IsActive)
	};

	/// <summary>
	/// Nothing is awaited or enumerated here. LegacyParser's sequence is returned as is, with Token
	/// passed on.
	/// </summary>
	public static IAsyncEnumerable<MatterStage> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
	{
		var SQLStatement = Global.MP.Legacy.SQLStatement;
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SQLStatement, Token);
	}
}

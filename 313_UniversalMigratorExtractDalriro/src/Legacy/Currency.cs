/*
 * Loads currency rows from the legacy database as Currency records in an asynchronous stream. The
 * private Parser maps one row context to a record, and ListAsync passes it to
 * LegacyParser.ListAsync with the display-order column as the order-by column.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using D=System.Data;
namespace UniversalMigrator.Extract.Dalriro.Legacy;


internal record Currency : LegacyRecord<long>
{
	public required long? DisplayOrder  { get; init; }
	public required string ReferenceCode { get; init; }
	public required string? Subject { get; init; }
	public required string Description { get; init; }
	public required bool IsActive { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base
			.GetDebuggerDisplayBuilder(Builder)
			.Data.Add([ReferenceCode, Description])
			;
	}

	/// <summary>
	/// Subject is trimmed through TryParseString and is nullable. Description comes from the name
	/// column, not from a description column.
	/// </summary>
	private static Currency Parser(D.DataReaderParserContext Context)
	{
		return new Currency
		{
			Id = Context.Id(Columns.Id),
			DisplayOrder = Context.DisplayOrder(Columns.DisplayOrder),
			Subject = Context.TryParseString(Columns.Subject, Trim: true),
			ReferenceCode = Context.ReferenceCode(Columns.ReferenceCode),
			Description = Context.Name(Columns.Name),
			IsActive = Context.IsActive(Columns.IsActive)
		};
	}


	public static IAsyncEnumerable<Currency> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// DisplayOrder is the order-by column, and it is nullable on the record.
		var OrderByColumn = Columns.DisplayOrder;
		return LegacyParser.ListAsync<Currency>(
			ConnectionString,
			ConnectionType,
			Parser,
			OrderByColumn,
			Token
		);
	}
}

/*
 * Maps rows of the contact industry table into immutable ContactIndustry records and returns them
 * as an asynchronous stream. ListAsync passes the private Parser to LegacyParser.ListAsync,
 * together with the connection details and the name column to order by, so each record is built by
 * Parser from a row context.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Collections.Concurrent;
using System.Collections.Generic;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using D=System.Data;
namespace UniversalMigrator.Extract.Dalriro.Legacy;


internal record ContactIndustry : LegacyRecord<long>
{
	public required string ReferenceCode { get; init; }
	public required string Description { get; init; }
	public required bool IsActive { get; init; }
	public required long? Sector_Id { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base
			.GetDebuggerDisplayBuilder(Builder)
			.Data.Add([ReferenceCode, Description])
			;
	}

	/// <summary>
	/// Sector_Id is the only nullable field and is read with TryParseLong. The other fields use the
	/// context's column-specific helpers, and Description is filled from the name column.
	/// </summary>
	private static ContactIndustry Parser(D.DataReaderParserContext Context)
	{
		return new ContactIndustry
		{
			Id = Context.Id(Columns.Id),
			Sector_Id = Context.TryParseLong(Columns.Sector_Id),
			ReferenceCode = Context.ReferenceCode(Columns.ReferenceCode),
			Description = Context.Name(Columns.Name),
			IsActive = Context.IsActive(Columns.IsActive)
		};
	}


	public static IAsyncEnumerable<ContactIndustry> ListAsync(
		string ConnectionString,
		DatabaseConnectionType ConnectionType,
		CancellationToken Token = default)
	{
		// The name column is handed to LegacyParser as the order-by column.
		var OrderByColumn = Columns.Name;
		return LegacyParser.ListAsync<ContactIndustry>(
			ConnectionString,
			ConnectionType,
			Parser,
			OrderByColumn,
			Token
		);
	}
}

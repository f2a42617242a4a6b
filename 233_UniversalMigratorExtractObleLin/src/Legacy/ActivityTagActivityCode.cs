/*
 * Maps a legacy tag activity code row into an immutable record and lists such records
 * asynchronously. ListAsync passes the private Parser, as the factory, with a
 * Location.TagActivityActivityCode to the shared LegacyParser.ListAsync. LegacyParser supplies the
 * DataReaderParserContext that Parser reads its columns from.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage.Legacy;

using _D_=UniversalMigrator.Storage.Legacy.LegacyParser;
using _fb_=System.Data.IDataReaderParserContextExtensionsSafe;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

/// <summary>
/// Keyed by a single Int64 Id, which Parser fills from the IDTagActivityCode column.
/// </summary>
internal record ActivityTagActivityCode : LegacyRecord<Int64>
{
	/// <summary>
	/// Read from IDTagCategory, the same column that ActivityTagCategory uses as its Id.
	/// </summary>
	public required Int64 CategoryId {get;init;}

	public required String? ReferenceCode {get;init;}
	public required String? Description {get;init;}

	public required DateTime? Created_At {get;init;}

	/// <summary>
	/// Puts ReferenceCode in the prefix and Description in the data part, after whatever the base
	/// builder adds.
	/// </summary>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Prefix.Add(this.ReferenceCode)
			.Data.Add(this.Description)
			;

	private static new ActivityTagActivityCode Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseLong(Names.Fields.IDTagActivityCode),
			CategoryId = Context.TryParseLong(Names.Fields.IDTagCategory)!,
			ReferenceCode = Context.TryParseString(Names.Fields.Code, true),
			Description = Context.Description(Names.Fields.Description),
			Created_At = Context.Created_At(Names.Fields.Date_Created),
		};

	/// <inheritdoc cref="LegacyParser.ListAsync{T}(string, Storage.DatabaseConnectionType, DataReaderParserFactory{T, DataReaderParserContext}, string, System.Threading.CancellationToken)" />
	new public static IAsyncEnumerable<ActivityTagActivityCode> ListAsync(string ConnectionString, Storage.DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
		=> _D_.ListAsync(
			ConnectionString, ConnectionType, Parser,
			new Location.TagActivityActivityCode(),
			Token
		);
}

/*
 * Maps a legacy tag task code row into a record and lists such records asynchronously. It has the
 * same shape as ActivityTagActivityCode but reads IDTagTaskCode for Id and TaskCode for
 * ReferenceCode. ListAsync passes the private Parser and a Location.TagActivityTaskCode to
 * LegacyParser.ListAsync.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage.Legacy;

using _D_=UniversalMigrator.Storage.Legacy.LegacyParser;
using _fb_=System.Data.IDataReaderParserContextExtensionsSafe;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

internal record ActivityTagTaskCode : LegacyRecord<Int64>
{
	/// <summary>
	/// Filled from IDTagCategory, the Id column of ActivityTagCategory.
	/// </summary>
	public required Int64 CategoryId {get;init;}

	public required String? ReferenceCode {get;init;}
	public required String? Description {get;init;}

	public required DateTime? Created_At {get;init;}

	/// <summary>
	/// Shows ReferenceCode as the prefix and Description as data, following the base output.
	/// </summary>
	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Prefix.Add(this.ReferenceCode)
			.Data.Add(this.Description)
			;

	/// <summary>
	/// Created_At uses the Created_At context helper on Date_Created, not the OldIsNull step that
	/// ActivityTemplate applies.
	/// </summary>
	private static new ActivityTagTaskCode Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseLong(Names.Fields.IDTagTaskCode),
			CategoryId = Context.TryParseLong(Names.Fields.IDTagCategory)!,
			ReferenceCode = Context.TryParseString(Names.Fields.TaskCode, true),
			Description = Context.Description(Names.Fields.Description),
			Created_At = Context.Created_At(Names.Fields.Date_Created),
		};

	/// <inheritdoc cref="LegacyParser.ListAsync{T}(string, Storage.DatabaseConnectionType, DataReaderParserFactory{T, DataReaderParserContext}, string, System.Threading.CancellationToken)" />
	new public static IAsyncEnumerable<ActivityTagTaskCode> ListAsync(string ConnectionString, Storage.DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
		=> _D_.ListAsync(
			ConnectionString, ConnectionType, Parser,
			new Location.TagActivityTaskCode(),
			Token
		);
}

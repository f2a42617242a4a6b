/*
 * Maps a legacy tag category row into an audited record and lists such records asynchronously.
 * Parser sets Description and InactiveDate, and also the inherited audit fields: created and
 * updated timestamps and logins, read from the entry, maintenance and user columns. ListAsync
 * hands Parser and a Location.TagActivityCategory to LegacyParser.ListAsync.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage.Legacy;

using _D_=UniversalMigrator.Storage.Legacy.LegacyParser;
using _fb_=System.Data.IDataReaderParserContextExtensionsSafe;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

internal record ActivityTagCategory : AuditRecord<Int64>
{
	public required String? Description {get;init;}
	/// <summary>
	/// Set from Date_Inactivated after the OldIsNull step, the same treatment ActivityTemplate
	/// gives its creation date.
	/// </summary>
	public required DateTime? InactiveDate {get;init;}

	public override System.DisplayBuilder GetDebuggerDisplayBuilder(System.DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder)
			.Data.Add(this.Description)
			;

	/// <summary>
	/// Its Id comes from IDTagCategory, the column that the activity code and task code records
	/// read into CategoryId.
	/// </summary>
	private static new ActivityTagCategory Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseLong(Names.Fields.IDTagCategory),
			Description = Context.Description(Names.Fields.Description),
			InactiveDate = Context.TryParseDateTime(Names.Fields.Date_Inactivated).OldIsNull(),
			Created_At = Context.Created_At(Names.Fields.Date_Entered),
			Created_By_Login = Context.Created_By(Names.Fields.User_Created),
			Updated_At = Context.Updated_At(Names.Fields.Last_Maintenance),
			Updated_By_Login = Context.Updated_By(Names.Fields.User_Modified),
		};

	/// <inheritdoc cref="LegacyParser.ListAsync{T}(string, Storage.DatabaseConnectionType, DataReaderParserFactory{T, DataReaderParserContext}, string, System.Threading.CancellationToken)" />
	new public static IAsyncEnumerable<ActivityTagCategory> ListAsync(string ConnectionString, Storage.DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
		=> _D_.ListAsync(
			ConnectionString, ConnectionType, Parser,
			new Location.TagActivityCategory(),
			Token
		);
}

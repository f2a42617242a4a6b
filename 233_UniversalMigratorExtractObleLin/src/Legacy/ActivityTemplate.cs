/*
 * Maps a legacy preset activity entry row into a CustomPresetBase record and lists such records
 * asynchronously through LegacyParser.ListAsync with a Location.PresetActivityEntry. Parser sets
 * Id, ReferenceCode and Description, none of which are declared here; only Created_At is.
 */
using System;
using System.Collections.Generic;
using UniversalMigrator.Storage.Legacy;

using _D_=UniversalMigrator.Storage.Legacy.LegacyParser;
using _fb_=System.Data.IDataReaderParserContextExtensionsSafe;

namespace UniversalMigrator.Extract.ObleLin.Legacy;

internal record ActivityTemplate : CustomPresetBase
{
	public required DateTime? Created_At {get;init;}

	/// <summary>
	/// Reads ReferenceCode through the ReferenceCode helper on PresetCode. It passes Date_Created
	/// through TryParseDateTime and OldIsNull rather than through the Created_At helper.
	/// </summary>
	private static new ActivityTemplate Parser(DataReaderParserContext Context)
		=> new()
		{
			Id = Context.TryParseLong(Names.Fields.IDPresetActivityEntry),
			ReferenceCode = Context.ReferenceCode(Names.Fields.PresetCode),
			Description = Context.Description(Names.Fields.Description),
			Created_At = Context.TryParseDateTime(Names.Fields.Date_Created).OldIsNull(),
		};

	/// <inheritdoc cref="LegacyParser.ListAsync{T}(string, Storage.DatabaseConnectionType, DataReaderParserFactory{T, DataReaderParserContext}, string, System.Threading.CancellationToken)" />
	new public static IAsyncEnumerable<ActivityTemplate> ListAsync(string ConnectionString, Storage.DatabaseConnectionType ConnectionType, System.Threading.CancellationToken Token = default)
		=> _D_.ListAsync(
			ConnectionString, ConnectionType, Parser,
			new Location.PresetActivityEntry(),
			Token
		);
}

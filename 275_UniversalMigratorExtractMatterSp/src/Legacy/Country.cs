/*
 * Lists rows of the fw_countries table as immutable Country records, each with a numeric lookup id
 * and a country code. ListAsync hands its query and the static Parser, as the row factory, to
 * LegacyParser.ListAsync.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using UniversalMigrator.Migration.Serialization;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.MatterSphere.Legacy;

internal record Country : LegacyRecord<long>
{
	public required string ReferenceCode { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(ReferenceCode);
	}

	private static Country Parser(DataReaderParserContext Context)
	{
		return new Country
		{
			Id = Context.TryParseLong(nameof(Id)),
			ReferenceCode = Context.TryParseString(nameof(ReferenceCode))
		};
	}

	public static IAsyncEnumerable<Country> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		// The aliases Id and ReferenceCode must match the nameof strings Parser reads, so renaming
		// either property without its alias changes the column Parser looks for.
		string CommandText = "SELECT [fw_countries].[fwcountrylookupid] AS [Id], [fw_countries].[fwCountryCode] AS [ReferenceCode] FROM [fw_countries] WITH (NOLOCK)";
		return LegacyParser.ListAsync(ConnectionString, ConnectionType, (DataReaderParserFactory<Country, DataReaderParserContext>)Parser, CommandText, Token);
	}
}

/*
 * Reads matter stage rows through LegacyParser.ListAsync, using the command text from a.cf.ban().
 * Parser maps each row to a MatterStage record, and the stream is then passed through
 * WhereIdIsNotDefaultAsync. The debugger display adds only Subject to the base display.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

internal record MatterStage : LegacyBase<long>
{
	public required string Subject { get; init; }
	public required bool IsDeleted { get; init; }
	public required long DisplayOrder { get; init; }
	public required long MaxDays { get; init; }
	public required string Notes { get; init; }

	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
	{
		return base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);
	}

	/// <summary>
	/// DisplayOrder and MaxDays are plain long values taken directly from TryParseLong with no null
	/// mapping, unlike the nullable ids in the other records. Subject and Notes allow null.
	/// </summary>
	private static MatterStage Parser(DataReaderParserContext Context)
	{
		return new MatterStage
		{
			Id = Context.TryParseLong(a.cf.aup()),
			Subject = Context.TryParseString(a.cf.aqe(), AllowNull: true),
			IsDeleted = Context.TryParseBool(a.cf.ake()),
			DisplayOrder = Context.TryParseLong(a.cf.bak()),
			MaxDays = Context.TryParseLong(a.cf.bal()),
			Notes = Context.TryParseString(a.cf.bam(), AllowNull: true),
			Raw_Content = Context.TryParseAllValues()
		};
	}

	public static IAsyncEnumerable<MatterStage> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default(CancellationToken))
	{
		string commandText = a.cf.ban();
		return __DataReaderExtensions_Long.WhereIdIsNotDefaultAsync(LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, commandText, Token));
	}
}

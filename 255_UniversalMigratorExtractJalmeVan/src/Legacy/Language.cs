using System.Collections.Generic;
using System.Data;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.JalmeVan.Legacy;

/// <summary>
/// Language lookup row read from the legacy database.
/// </summary>
internal record Language : LegacyBase<long>
{
	/// <summary>
	/// Name of the language.
	/// </summary>
	public required string Subject { get; init; }

	/// <summary>
	/// Sort order of the language.
	/// </summary>
	public required long?  DisplayOrder { get; init; }

	/// <inheritdoc />
	public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
		=> base.GetDebuggerDisplayBuilder(Builder).Data.Add(Subject);

	/// <summary>
	/// Id and DisplayOrder both go through TryParseLong, and DisplayOrder is declared nullable, so
	/// a row with an empty sort order still yields a Language. The true argument on Subject changes
	/// how the name is parsed. Raw_Content keeps every column of the row alongside the typed
	/// fields.
	/// </summary>
	private static Language Parser(DataReaderParserContext Context)
		=> new()
		   {
			   Id        = Context.TryParseLong(Field.Id),
			   DisplayOrder = Context.TryParseLong(Field.DisplayOrder),
			   Subject   = Context.TryParseString(Field.Subject, true),
			   Raw_Content = __DataReaderExtensions.TryParseAllValues(Context),
		   };

	/// <param name="ConnectionString">Connection string.</param>
	/// <param name="ConnectionType">SQL Server / MySQL / etc.</param>
	/// <param name="Token">Cancellation token.</param>
	/// <returns>All languages.</returns>
	public static IAsyncEnumerable<Language> ListAsync(string                 ConnectionString,
	                                                   DatabaseConnectionType ConnectionType,
	                                                   CancellationToken      Token = default)
	{
		// The query text comes from Actuator.Legacy.Language.ListSql, so the columns it selects
		// must include the ones Parser reads through Field.
		var sql = Actuator.Legacy.Language.ListSql;
		// The rows are not loaded up front. Parser runs once per row as the caller enumerates, and
		// Token is passed through to that enumeration.
		return LegacyParser.ListAsync<Language>(ConnectionString,
		                                        ConnectionType,
		                                        Parser,
		                                        sql,
		                                        Token);
	}
}

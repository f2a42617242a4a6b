using System.Data;

namespace UniversalMigrator.Storage.Legacy;

public static class LegacyParserExtensions
{
	/// <summary>
	/// <see cref="LegacyParser.ListAsync{T}(string, DatabaseConnectionType, DataReaderParserFactory{T, DataReaderParserContext}, string, CancellationToken)"/>
	/// called on the connection string.
	/// </summary>
	public static IAsyncEnumerable<T> ListAsync<T>(this string ConnectionString, DatabaseConnectionType ConnectionType, DataReaderParserFactory<T, DataReaderParserContext> Parser, string Query, CancellationToken Token = default)
		=> LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, Query, Token);
}

using System.Data.Common;
using System.Runtime.CompilerServices;

namespace System.Data;

/// <summary>
/// Runs queries and commands against one kind of database, handing each row of a result to a
/// parser. Each call opens its own connection and closes it when done.
/// </summary>
public abstract class QueryParser
{
	/// <summary>
	/// Opens a connection; the caller disposes it.
	/// </summary>
	public abstract Task<DbConnection> ConnectAsync(string ConnectionString, CancellationToken Token = default);

	/// <summary>
	/// Runs the query and parses each row with a <see cref="DataReaderParserContext"/>.
	/// </summary>
	public IAsyncEnumerable<T> ListAsync<T>(string ConnectionString, DataReaderParserFactory<T, DataReaderParserContext> Parser, string Query, CancellationToken Token = default)
	{
		return ListAsync(ConnectionString, Parser, DataReaderParserContext.Create, Query, null, Token);
	}

	/// <summary>
	/// Runs the query with its parameters and parses each row. The context is made once, from the
	/// reader, before the first row.
	/// </summary>
	public async IAsyncEnumerable<T> ListAsync<T, TContext>(string ConnectionString, DataReaderParserFactory<T, TContext> Parser, DataReaderContextFactory<TContext> ContextFactory, string Query, IEnumerable<KeyValuePair<string, object?>>? Parameters, [EnumeratorCancellation] CancellationToken Token = default)
	{
		await using var Connection = await ConnectAsync(ConnectionString, Token).DefaultAwait();
		await using var Command = CreateCommand(Connection, Query, CommandType.Text, Parameters);
		await using var Reader = await Command.ExecuteReaderAsync(Token).DefaultAwait();

		var Context = ContextFactory(Reader);
		while (await Reader.ReadAsync(Token).DefaultAwait())
		{
			yield return Parser(Context);
		}
	}

	/// <summary>
	/// The tolerant form of <see cref="ListAsync{T, TContext}(string, DataReaderParserFactory{T, TContext}, DataReaderContextFactory{TContext}, string, IEnumerable{KeyValuePair{string, object?}}?, CancellationToken)"/>:
	/// a row that the parser fails on is skipped.
	/// </summary>
	public async IAsyncEnumerable<T> TryListAsync<T, TContext>(string ConnectionString, DataReaderParserFactory<T, TContext> Parser, DataReaderContextFactory<TContext> ContextFactory, string Query, IEnumerable<KeyValuePair<string, object?>>? Parameters, [EnumeratorCancellation] CancellationToken Token = default)
	{
		await using var Connection = await ConnectAsync(ConnectionString, Token).DefaultAwait();
		await using var Command = CreateCommand(Connection, Query, CommandType.Text, Parameters);
		await using var Reader = await Command.ExecuteReaderAsync(Token).DefaultAwait();

		var Context = ContextFactory(Reader);
		while (await Reader.ReadAsync(Token).DefaultAwait())
		{
			T Item;
			try
			{
				Item = Parser(Context);
			}
			catch (Exception)
			{
				continue;
			}

			yield return Item;
		}
	}

	/// <summary>
	/// Sends a command and returns the number of rows it affected.
	/// </summary>
	public async Task<int> NonQueryAsync(string ConnectionString, string Query, CommandType CommandType = CommandType.Text, CancellationToken Token = default)
	{
		await using var Connection = await ConnectAsync(ConnectionString, Token).DefaultAwait();
		await using var Command = CreateCommand(Connection, Query, CommandType, null);
		return await Command.ExecuteNonQueryAsync(Token).DefaultAwait();
	}

	static DbCommand CreateCommand(DbConnection Connection, string Query, CommandType CommandType, IEnumerable<KeyValuePair<string, object?>>? Parameters)
	{
		var Command = Connection.CreateCommand();
		Command.CommandText = Query;
		Command.CommandType = CommandType;

		foreach (var (Name, Value) in Parameters ?? [])
		{
			var Parameter = Command.CreateParameter();
			Parameter.ParameterName = Name;
			Parameter.Value = Value ?? DBNull.Value;
			Command.Parameters.Add(Parameter);
		}

		return Command;
	}
}

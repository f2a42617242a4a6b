using System.Data;
using System.Runtime.CompilerServices;

namespace UniversalMigrator.Storage.Legacy;

/// <summary>
/// Runs queries and commands through the query parser matching a database connection type
/// </summary>
public static class LegacyParser
{
    /// <summary>
    /// The ordering that some readers append to their queries; its text is not in this repository, so
    /// it gives its own name.
    /// </summary>
    public const string ORDER_BY_LAST_UPDATE = nameof(ORDER_BY_LAST_UPDATE);

    /// <summary>
    /// The head of a query that selects every column of a table, which some readers complete with
    /// the schema and table name; its text is not in this repository, so it gives its own name.
    /// </summary>
    public const string SelectStar = nameof(SelectStar);

    /// <summary>
    /// The query that selects every row of the record type's table; its text is not in this
    /// repository, so it gives its own name.
    /// </summary>
    public static string GlobalCommandText<T>() => nameof(GlobalCommandText);

    /// <summary>
    /// Maps a connection type to the shared parser instance from QueryParsers. Every ListAsync,
    /// TryListAsync and NonQueryAsync call goes through here, so this switch decides which types
    /// the class supports.
    /// </summary>
    public static QueryParser Resolve(DatabaseConnectionType ConnectionType)
    {

        // Any connection type not listed here, including an undefined enum value, throws
        // NotImplementedException. When a new DatabaseConnectionType member is added, it needs a
        // case here or every call with it fails at this point.
        return ConnectionType switch
        {
            DatabaseConnectionType.Adt => QueryParsers.Adt,
            DatabaseConnectionType.Csv => QueryParsers.Csv,
            DatabaseConnectionType.Dbf => QueryParsers.Dbf,
            DatabaseConnectionType.Firebird => QueryParsers.Firebird,
            DatabaseConnectionType.InterSystemsCache => QueryParsers.InterSystemsCache,
            DatabaseConnectionType.Jet => QueryParsers.Jet,
            DatabaseConnectionType.MySql => QueryParsers.MySql,
            DatabaseConnectionType.Npgsql => QueryParsers.Npgsql,
            DatabaseConnectionType.ODBC => QueryParsers.Odbc,
            DatabaseConnectionType.Oracle => QueryParsers.Oracle,
            DatabaseConnectionType.Pervasive => QueryParsers.Pervasive,
            DatabaseConnectionType.Sqlite => QueryParsers.Sqlite,
            DatabaseConnectionType.SqlServer => QueryParsers.SqlServer,
            DatabaseConnectionType.Tps => QueryParsers.Tps,
            _ => throw new NotImplementedException()
        };



    }


    /// <summary>
    /// Executes each query in turn and reads the rows they return
    /// </summary>
    /// <typeparam name="T">Type of the row returned by the parser</typeparam>
    /// <param name="ConnectionString">The connection string to the database</param>
    /// <param name="ConnectionType">The type of database connection being made</param>
    /// <param name="Parser">The row parser used to map columns to <typeparamref name="T"/></param>
    /// <param name="Queries">The queries to execute from</param>
    /// <param name="Token">A cancellation token for the operation</param>
    /// <returns>A sequence of parsed rows</returns>
    public static IAsyncEnumerable<T> ListAsync<T>(string ConnectionString, DatabaseConnectionType ConnectionType, DataReaderParserFactory<T, DataReaderParserContext> Parser, IEnumerable<string> Queries, [EnumeratorCancellation] CancellationToken Token = default)
    {
        // Supplies DataReaderParserContext.Create as the context factory, so callers who need no
        // custom context get the standard DataReaderParserContext for each parser invocation.
        return ListAsync(ConnectionString, ConnectionType, Parser, DataReaderParserContext.Create, Queries, Token);

    }

    /// <summary>
    /// Executes each query in turn and reads the rows they return
    /// </summary>
    /// <typeparam name="TContext">The type of context object to be passed on each invocation of the parser</typeparam>
    /// <typeparam name="T">Type of the row returned by the parser</typeparam>
    /// <param name="ConnectionString">The connection string to the database</param>
    /// <param name="ConnectionType">The type of database connection being made</param>
    /// <param name="Parser">The row parser used to map columns to <typeparamref name="T"/></param>
    /// <param name="ContextFactory">A function for a producing a <typeparamref name="TContext"/> to be provided when invoking the <paramref name="Parser"/></param>
    /// <param name="Queries">The queries to execute from</param>
    /// <param name="Token">A cancellation token for the operation</param>
    /// <returns>A sequence of parsed rows</returns>
    public static async IAsyncEnumerable<T> ListAsync<T, TContext>(string ConnectionString, DatabaseConnectionType ConnectionType, DataReaderParserFactory<T, TContext> Parser, DataReaderContextFactory<TContext> ContextFactory, IEnumerable<string> Queries, [EnumeratorCancellation] CancellationToken Token = default)
    {
        // Queries is enumerated lazily, one query at a time, and the connection type is resolved
        // again for each one. An empty Queries yields no rows and never calls Resolve, so an
        // unsupported connection type goes unnoticed in that case. The Token is passed to every
        // inner call, so one cancellation stops all remaining queries.
        foreach (var Query in Queries)
        {
            // Queries run strictly one after another. The next query is not started until every
            // row of the previous one has been yielded, so rows come out grouped by query in input
            // order. If the consumer stops enumerating early, the later queries are never
            // executed.
            await foreach (var Results in ListAsync(ConnectionString, ConnectionType, Parser, ContextFactory, Query, Token).DefaultAwait())
                yield return Results;
        }

    }

    /// <summary>
    /// Executes a single query and reads the rows it returns
    /// </summary>
    /// <typeparam name="T">Type of the row returned by the parser</typeparam>
    /// <param name="ConnectionString">The connection string to the database</param>
    /// <param name="ConnectionType">The type of database connection being made</param>
    /// <param name="Parser">The row parser used to map columns to <typeparamref name="T"/></param>
    /// <param name="Query">The query to execute</param>
    /// <param name="Token">A cancellation token for the operation</param>
    /// <returns>A sequence of parsed rows</returns>
    public static IAsyncEnumerable<T> ListAsync<T>(string ConnectionString, DatabaseConnectionType ConnectionType, DataReaderParserFactory<T, DataReaderParserContext> Parser, string Query, [EnumeratorCancellation] CancellationToken Token = default)
    {
        // Supplies DataReaderParserContext.Create as the context factory, so a single query is
        // parsed with the standard DataReaderParserContext.
        return ListAsync(ConnectionString, ConnectionType, Parser, DataReaderParserContext.Create, Query, Token);

    }

    /// <summary>
    /// Executes a single query and reads the rows it returns
    /// </summary>
    /// <typeparam name="T">Type of the row returned by the parser</typeparam>
    /// <typeparam name="TContext">The type of context object to be passed on each invocation of the parser</typeparam>
    /// <param name="ConnectionString">The connection string to the database</param>
    /// <param name="ConnectionType">The type of database connection being made</param>
    /// <param name="Parser">The row parser used to map columns to <typeparamref name="T"/></param>
    /// <param name="ContextFactory">A function for a producing a <typeparamref name="TContext"/> to be provided when invoking the <paramref name="Parser"/></param>
    /// <param name="Query">The query to execute</param>
    /// <param name="Token">A cancellation token for the operation</param>
    /// <returns>A sequence of parsed rows</returns>
    public static IAsyncEnumerable<T> ListAsync<T, TContext>(string ConnectionString, DatabaseConnectionType ConnectionType, DataReaderParserFactory<T, TContext> Parser, DataReaderContextFactory<TContext> ContextFactory, string Query, [EnumeratorCancellation] CancellationToken Token = default)
    {

        // The typed default makes this call bind to the overload that takes Parameters, rather
        // than to another overload. It passes null for Parameters, so the query runs with no
        // parameters applied.
        return ListAsync(ConnectionString, ConnectionType, Parser, ContextFactory, Query, default(IEnumerable<KeyValuePair<string, object?>>), Token);

    }


    /// <summary>
    /// Executes a single query and reads the rows it returns
    /// </summary>
    /// <typeparam name="T">Type of the row returned by the parser</typeparam>
    /// <typeparam name="TContext">The type of context object to be passed on each invocation of the parser</typeparam>
    /// <param name="ConnectionString">The connection string to the database</param>
    /// <param name="ConnectionType">The type of database connection being made</param>
    /// <param name="Parser">The row parser used to map columns to <typeparamref name="T"/></param>
    /// <param name="ContextFactory">A function for a producing a <typeparamref name="TContext"/> to be provided when invoking the <paramref name="Parser"/></param>
    /// <param name="Query">The query to execute</param>
    /// <param name="Parameters">The parameters to be applied to the query</param>
    /// <param name="Token">A cancellation token for the operation</param>
    /// <returns>A sequence of parsed rows</returns>
    public static IAsyncEnumerable<T> ListAsync<T, TContext>(string ConnectionString, DatabaseConnectionType ConnectionType, DataReaderParserFactory<T, TContext> Parser, DataReaderContextFactory<TContext> ContextFactory, string Query, IEnumerable<KeyValuePair<string, object?>>? Parameters, [EnumeratorCancellation] CancellationToken Token = default)

    {
        // This method is not an iterator, so Resolve runs as soon as it is called. An unsupported
        // connection type throws here, before any enumeration starts. In the multi-query overloads
        // the same error only appears once the sequence is enumerated and the first query is
        // reached.
        return Resolve(ConnectionType).ListAsync(ConnectionString, Parser, ContextFactory, Query, Parameters, Token);
    }
    /// <summary>
    /// Sends a query to the database and returns the number of rows affected
    /// </summary>
    /// <param name="ConnectionString">The connection string to the database</param>
    /// <param name="ConnectionType">The type of database connection being made</param>
    /// <param name="Query">The query to send</param>
    /// <param name="CommandType">How the command string is to be interpreted, defaults to <see cref="CommandType.Text"/></param>
    /// <param name="Token">A cancellation token for the operation</param>
    public static Task<int> NonQueryAsync(string ConnectionString, DatabaseConnectionType ConnectionType, string Query, CommandType CommandType = CommandType.Text, CancellationToken Token = default)
    {
        // The CommandType is passed straight to the resolved parser, so a value other than Text,
        // such as StoredProcedure, changes how Query is interpreted. The returned count is
        // whatever that parser reports for rows affected.
        return Resolve(ConnectionType).NonQueryAsync(ConnectionString, Query, CommandType, Token);
    }

    /// <summary>
    /// Executes each query in turn and reads the rows they return
    /// </summary>
    /// <typeparam name="T">Type of the row returned by the parser</typeparam>
    /// <param name="ConnectionString">The connection string to the database</param>
    /// <param name="ConnectionType">The type of database connection being made</param>
    /// <param name="Parser">The row parser used to map columns to <typeparamref name="T"/></param>
    /// <param name="Queries">The queries to execute from</param>
    /// <param name="Token">A cancellation token for the operation</param>
    /// <returns>A sequence of parsed rows</returns>
    public static IAsyncEnumerable<T> TryListAsync<T>(string ConnectionString, DatabaseConnectionType ConnectionType, DataReaderParserFactory<T, DataReaderParserContext> Parser, IEnumerable<string> Queries, [EnumeratorCancellation] CancellationToken Token = default)
    {
        // Supplies DataReaderParserContext.Create as the context factory for the multi-query Try
        // path.
        return TryListAsync(ConnectionString, ConnectionType, Parser, DataReaderParserContext.Create, Queries, Token);

    }

    /// <summary>
    /// Executes each query in turn and reads the rows they return
    /// </summary>
    /// <typeparam name="TContext">The type of context object to be passed on each invocation of the parser</typeparam>
    /// <typeparam name="T">Type of the row returned by the parser</typeparam>
    /// <param name="ConnectionString">The connection string to the database</param>
    /// <param name="ConnectionType">The type of database connection being made</param>
    /// <param name="Parser">The row parser used to map columns to <typeparamref name="T"/></param>
    /// <param name="ContextFactory">A function for a producing a <typeparamref name="TContext"/> to be provided when invoking the <paramref name="Parser"/></param>
    /// <param name="Queries">The queries to execute from</param>
    /// <param name="Token">A cancellation token for the operation</param>
    /// <returns>A sequence of parsed rows</returns>
    public static async IAsyncEnumerable<T> TryListAsync<T, TContext>(string ConnectionString, DatabaseConnectionType ConnectionType, DataReaderParserFactory<T, TContext> Parser, DataReaderContextFactory<TContext> ContextFactory, IEnumerable<string> Queries, [EnumeratorCancellation] CancellationToken Token = default)
    {
        // This loop mirrors the ListAsync loop: queries are read lazily and run in order, an empty
        // sequence yields nothing, and the same Token reaches each query. Every query is routed
        // through TryListAsync, not ListAsync, so each one gets the Try handling of the resolved
        // parser.
        foreach (var Query in Queries)
        {
            // Each query's rows are fully drained before the next query starts. Ending enumeration
            // early skips the remaining queries.
            await foreach (var Results in TryListAsync(ConnectionString, ConnectionType, Parser, ContextFactory, Query, Token).DefaultAwait())
                yield return Results;
        }

    }

    /// <summary>
    /// Executes a single query and reads the rows it returns
    /// </summary>
    /// <typeparam name="T">Type of the row returned by the parser</typeparam>
    /// <param name="ConnectionString">The connection string to the database</param>
    /// <param name="ConnectionType">The type of database connection being made</param>
    /// <param name="Parser">The row parser used to map columns to <typeparamref name="T"/></param>
    /// <param name="Query">The query to execute</param>
    /// <param name="Token">A cancellation token for the operation</param>
    /// <returns>A sequence of parsed rows</returns>
    public static IAsyncEnumerable<T> TryListAsync<T>(string ConnectionString, DatabaseConnectionType ConnectionType, DataReaderParserFactory<T, DataReaderParserContext> Parser, string Query, [EnumeratorCancellation] CancellationToken Token = default)
    {
        // Supplies DataReaderParserContext.Create as the context factory for the single-query Try
        // path.
        return TryListAsync(ConnectionString, ConnectionType, Parser, DataReaderParserContext.Create, Query, Token);

    }

    /// <summary>
    /// Executes a single query and reads the rows it returns
    /// </summary>
    /// <typeparam name="T">Type of the row returned by the parser</typeparam>
    /// <typeparam name="TContext">The type of context object to be passed on each invocation of the parser</typeparam>
    /// <param name="ConnectionString">The connection string to the database</param>
    /// <param name="ConnectionType">The type of database connection being made</param>
    /// <param name="Parser">The row parser used to map columns to <typeparamref name="T"/></param>
    /// <param name="ContextFactory">A function for a producing a <typeparamref name="TContext"/> to be provided when invoking the <paramref name="Parser"/></param>
    /// <param name="Query">The query to execute</param>
    /// <param name="Token">A cancellation token for the operation</param>
    /// <returns>A sequence of parsed rows</returns>
    public static IAsyncEnumerable<T> TryListAsync<T, TContext>(string ConnectionString, DatabaseConnectionType ConnectionType, DataReaderParserFactory<T, TContext> Parser, DataReaderContextFactory<TContext> ContextFactory, string Query, [EnumeratorCancellation] CancellationToken Token = default)
    {

        // The typed default makes this call bind to the overload that takes Parameters, rather
        // than to another overload. It passes null for Parameters, so the query runs with no
        // parameters applied.
        return TryListAsync(ConnectionString, ConnectionType, Parser, ContextFactory, Query, default(IEnumerable<KeyValuePair<string, object?>>), Token);

    }


    /// <summary>
    /// Executes a single query and reads the rows it returns
    /// </summary>
    /// <typeparam name="T">Type of the row returned by the parser</typeparam>
    /// <typeparam name="TContext">The type of context object to be passed on each invocation of the parser</typeparam>
    /// <param name="ConnectionString">The connection string to the database</param>
    /// <param name="ConnectionType">The type of database connection being made</param>
    /// <param name="Parser">The row parser used to map columns to <typeparamref name="T"/></param>
    /// <param name="ContextFactory">A function for a producing a <typeparamref name="TContext"/> to be provided when invoking the <paramref name="Parser"/></param>
    /// <param name="Query">The query to execute</param>
    /// <param name="Parameters">The parameters to be applied to the query</param>
    /// <param name="Token">A cancellation token for the operation</param>
    /// <returns>A sequence of parsed rows</returns>
    public static IAsyncEnumerable<T> TryListAsync<T, TContext>(string ConnectionString, DatabaseConnectionType ConnectionType, DataReaderParserFactory<T, TContext> Parser, DataReaderContextFactory<TContext> ContextFactory, string Query, IEnumerable<KeyValuePair<string, object?>>? Parameters, [EnumeratorCancellation] CancellationToken Token = default)

    {
        // Only the connection type is consumed here. The connection string, parser, context
        // factory, query, parameters and token are all handed unchanged to the resolved parser's
        // TryListAsync.
        return Resolve(ConnectionType).TryListAsync(ConnectionString, Parser, ContextFactory, Query, Parameters, Token);


    }
}

/*
 * Connects legacy database reads to the async value, dictionary, lookup and array base types. A
 * database class supplies a connection and a set of invokers. ListAsync<T> picks the first invoker
 * that yields T and streams its rows, and the dictionary, lookup and array wrappers fill
 * themselves from that stream. The schema detector asks SQL Server which schema owns the most
 * tables and returns it as a bracketed prefix.
 */
using System.Collections.Generic;
using System.Linq;
using UniversalMigrator;
using UniversalMigrator.Engine;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;
using static System.Linq.AsyncEnumerable;
using StringExtensions = System.StringExtensions_NullAndEmpty;

namespace System.Threading.Tasks
{
    /// <summary>
    /// Connection must be set when the object is created, and only subclasses can read it.
    /// </summary>
    public abstract class LegacyDatabaseSchemaDetector : AsyncValue<string>
    {
        public required LegacyDatabaseConnection Connection { protected get; init; }
    }

    public class LegacyDatabasePopularSchemaDetector : LegacyDatabaseSchemaDetector
    {
        protected override async Task<string?> GetValueAsync()
        {
            string? Return = null;

            // Only SQL Server is handled; any other connection type yields null.
            if (Connection.ConnectionType == DatabaseConnectionType.SqlServer)
            {
                // Groups tables by their owning schema and keeps the schema with the most tables;
                // for example, 40 tables in dbo and 3 in audit gives dbo.
                string Query = $@"
    select top 1 S.Name from sys.tables T, sys.schemas S where S.schema_id = T.schema_id group by S.name order by count(*) desc
    ";

                // All rows are read into a list before the first is taken; no rows or a null Name
                // leaves Result null.
                string? Result = (await LegacyParser.ListAsync(Connection.ConnectionString, Connection.ConnectionType, Parser, Query).ToListAsync().DefaultAwait())?.FirstOrDefault()?.Id;

                if (Result != null && Result.IsNotBlank())
                {
                    // For example, "dbo" becomes "[dbo]." with the trailing dot included.
                    Return = $"[{Result}].";
                }
            }

            return Return;
        }

        /// <summary>
        /// Maps each reader row to an IdRecord whose Id is the Name column.
        /// </summary>
        private IdRecord<string> Parser(DataReaderParserContext Context)
        {
            return new IdRecord<string>
            {
                Id = Context.TryParseString("Name", true)
            };
        }
    }


    /// <summary>
    /// Shortcut for the case where stored rows are used as values directly, with TInput equal to
    /// TValue.
    /// </summary>
    public class LegacyDatabaseDictionary<TDatabase, TKey, TValue> : LegacyDatabaseDictionary<TDatabase, TKey, TValue, TValue> where TDatabase : PolymorphicDatabaseBase
    {
    }

    public class LegacyDatabaseDictionary<TDatabase, TKey, TValue, TInput> : AsyncDictionary<TKey, TValue, TInput> where TDatabase : PolymorphicDatabaseBase
    {
        public required TDatabase LegacyDb { protected get; init; }

        /// <summary>
        /// Rows come from LegacyDb's invoker for TInput; if it has none, enumeration throws
        /// OperationNotImplementedForTypeException.
        /// </summary>
        protected override IAsyncEnumerable<TInput> GetValuesAsync()
        {
            return LegacyDb.ListAsync<TInput>();
        }
    }

    public class LegacyDatabaseLookup<TDatabase, TKey, TValue> : LegacyDatabaseLookup<TDatabase, TKey, TValue, TValue> where TDatabase : PolymorphicDatabaseBase
    {
    }


    public class LegacyDatabaseLookup<TDatabase, TKey, TValue, TInput> : AsyncLookup<TKey, TValue, TInput> where TDatabase : PolymorphicDatabaseBase
    {
        public required TDatabase LegacyDb { protected get; init; }

        protected override IAsyncEnumerable<TInput> GetValuesAsync()
        {
            return LegacyDb.ListAsync<TInput>();
        }
    }

    public class LegacyDatabaseArray<TDatabase, TValue> : AsyncArray<TValue> where TDatabase : PolymorphicDatabaseBase
    {
        public required TDatabase LegacyDb { protected get; init; }

        protected override IAsyncEnumerable<TValue> GetValuesAsync()
        {
            return LegacyDb.ListAsync<TValue>();
        }
    }

    public abstract class LegacyDatabaseBase : PolymorphicDatabaseBase
    {
        public required LegacyDatabaseConnection Connection { protected get; init; }

        protected override PolymorphicDatabaseConnection GetDatabaseConnection()
        {
            return Connection;
        }
    }

    public abstract class PolymorphicDatabaseBase : AsyncInitializer
    {
        protected abstract PolymorphicDatabaseConnection GetDatabaseConnection();

        protected abstract LegacyDatabaseInvokers GetSources();

        /// <summary>
        /// Each call fetches and optimizes the connection again, then hands its string and type to
        /// the invoker.
        /// </summary>
        protected IAsyncEnumerable<T> ListAsync<T>(PolymorphicDatabaseInvoker<T> Source, Threading.CancellationToken Token = default)
        {
            var x = GetDatabaseConnection().Optimize();

            return Source.InvokeAsync(x.ConnectionString, x.ConnectionType, Token);
        }

        /// <summary>
        /// Because this is an async iterator, neither the source lookup nor the exception runs
        /// until enumeration begins.
        /// </summary>
        public async IAsyncEnumerable<T> ListAsync<T>(CancellationToken Token = default)
        {
            IAsyncEnumerable<T>? ret = null;

            var Sources = GetSources().ToList();

            if (ret == null)
            {
                // OfType also matches derived invoker records such as
                // FuncPolymorphicDatabaseInvoker<T>; when several match, the order from GetSources
                // decides.
                var Handler=Sources.OfType<PolymorphicDatabaseInvoker<T>>().FirstOrDefault();

                if (Handler!=null)
                {
                    ret = ListAsync<T>(Handler, Token);
                }
            }

            if (ret != null)
            {
                await foreach (var Item in ret.DefaultAwait())
                {
                    yield return Item;
                }
            }
            else
            {
                // Reached when no source yields T.
                throw new OperationNotImplementedForTypeException<T>();
            }
        }
    }
}

/*
 * Delegate shapes for functions that stream items of type T from a database, given a connection
 * string, a connection type and, for the schema variant, a schema.
 */
using System.Linq.Expressions;
using UniversalMigrator.Storage;

namespace System.Threading.Tasks
{
    public delegate IAsyncEnumerable<T> PolymorphicDatabaseInvokerFunc<T>(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token);
    public delegate IAsyncEnumerable<T> SchemaPolymorphicDatabaseInvokerFunc<T>(string ConnectionString, DatabaseConnectionType ConnectionType, string Schema, CancellationToken Token);
}

/*
 * Adapts delegates to PolymorphicDatabaseInvoker<T>, so database classes can register their
 * sources as plain functions. The schema variant also passes the detector's value, such as
 * "[dbo]." or null, to its delegate.
 */
using System.Collections.Generic;
using System.Threading;
using UniversalMigrator.Storage;

namespace System.Threading.Tasks
{
    public record FuncPolymorphicDatabaseInvoker<T> : PolymorphicDatabaseInvoker<T>
    {
        public required PolymorphicDatabaseInvokerFunc<T> Delegate { get; init; }

        public override IAsyncEnumerable<T> InvokeAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
        {
            return Delegate(ConnectionString, ConnectionType, Token);
        }
    }

    public record SchemaFuncLegacyDatabaseInvoker<T> : PolymorphicDatabaseInvoker<T>
    {
        public required SchemaPolymorphicDatabaseInvokerFunc<T> Delegate { protected get; init; }

        public required LegacyDatabaseSchemaDetector Schema { protected get; init; }

        public override IAsyncEnumerable<T> InvokeAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token)
        {
            // Schema.Value is read on every invocation and passed along with the connection
            // details.
            return Delegate(ConnectionString, ConnectionType, Schema.Value, Token);
        }
    }
}

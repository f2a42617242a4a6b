using UniversalMigrator.Storage;

namespace System.Threading.Tasks
{
    /// <summary>
    /// Streams the rows of one record type from a database of whichever kind the connection type
    /// names.
    /// </summary>
    public abstract record PolymorphicDatabaseInvoker : DisplayRecord
    {
    }

    public abstract record PolymorphicDatabaseInvoker<T> : PolymorphicDatabaseInvoker
    {
        public abstract IAsyncEnumerable<T> InvokeAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token);
    }
}

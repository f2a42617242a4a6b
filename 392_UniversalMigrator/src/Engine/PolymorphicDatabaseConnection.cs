/*
 * Describes database connections as immutable records that hold a connection string and a
 * connection type, with three concrete kinds. Optimize returns a connection whose string has
 * default options applied when the type is SQL Server, and returns other connections unchanged.
 */
using UniversalMigrator.Agents;
using UniversalMigrator.Storage;

namespace UniversalMigrator.Engine
{
    public abstract record PolymorphicDatabaseConnection : EngineOption
    {
        public required string ConnectionString { get; init; }

        public required DatabaseConnectionType ConnectionType { get; init; }

        public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
        {
            return base.GetDebuggerDisplayBuilder(Builder)
                       .Type.Add(ConnectionType)
                       .Data.Add(ConnectionString);
        }
    }

    public record LegacyDatabaseConnection : PolymorphicDatabaseConnection;
    public record LegacyBlobDatabaseConnection : PolymorphicDatabaseConnection;
    public record ProjectDatabaseConnection : PolymorphicDatabaseConnection;

    public static class PolymorphicDatabaseConnectionExtensions
    {
        public static T Optimize<T>(this T This)
            where T : PolymorphicDatabaseConnection
        {
            var Result = This;
            // A with-expression on a record copies the runtime type, so casting the copy back to T
            // succeeds, and the original is not changed.
            if (This.ConnectionType is DatabaseConnectionType.SqlServer)
                Result = (T)((PolymorphicDatabaseConnection)Result with { ConnectionString = ConnectionStringBuilders.SqlServer.TryApplyDefaultOptions(Result.ConnectionString) });
            return Result;
        }
    }
}

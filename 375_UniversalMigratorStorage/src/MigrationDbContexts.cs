/*
 * Picks the MigrationDbConnection that matches the requested database kind and returns the context
 * it builds from the connection string.
 */
using System;

namespace UniversalMigrator.Storage;

public static class MigrationDbContexts
{
	public static MigrationDbContext Create(string ConnectionString, DatabaseConnectionType ConnectionType)
	{
		// Any other value, including a number cast to the enum, throws NotSupportedException with
		// that value in the message.
		return ConnectionType switch
		{
			DatabaseConnectionType.Jet => MigrationDbConnection.Jet.ConnectTo(ConnectionString), 
			DatabaseConnectionType.MySql => MigrationDbConnection.MySql.ConnectTo(ConnectionString), 
			DatabaseConnectionType.Npgsql => MigrationDbConnection.Npgsql.ConnectTo(ConnectionString), 
			DatabaseConnectionType.Sqlite => MigrationDbConnection.Sqlite.ConnectTo(ConnectionString), 
			DatabaseConnectionType.SqlServer => MigrationDbConnection.SqlServer.ConnectTo(ConnectionString), 
			_ => throw new NotSupportedException($"{ConnectionType} is not a supported Database Connection Type."), 
		};
	}
}

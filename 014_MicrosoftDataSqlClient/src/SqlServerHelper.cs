using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Threading;
using Microsoft.Data.SqlClient.InformationSchema;

namespace Microsoft.Data.SqlClient;

public class SqlServerHelper : DisplayClass
{
    // Required to connect.
    public required string ConnectionString { get; init; }

    /// <summary>
    /// Created once in the constructor and shared for the life of this helper.
    /// </summary>
    public DatabasesEndpoint Databases { get; }

    /// <summary>
    /// Target a file inside a database and act on it.
    /// </summary>
    public DatabaseFileEndpoint OpenDatabaseFile(DatabaseFileJson Input)
    {
        // Only the database name and file name are taken from the input.
        return OpenDatabaseFile(Input.DbName, Input.DbFileName);
    }

    /// <summary>
    /// Target a file inside a database and act on it.
    /// </summary>
    public DatabaseFileEndpoint OpenDatabaseFile(string DbName, string DbFileName)
    {
        return new DatabaseFileEndpoint()
        {
            ApiClient = this,

            DbName = DbName,
            DbFileName = DbFileName,
        };
    }

    /// <summary>
    /// Target a database and act on it.
    /// </summary>
    public DatabaseEndpoint OpenDatabase(DatabaseJson Input)
    {
        // Only the name is taken from the input.
        return OpenDatabase(Input.Name);
    }

    /// <summary>
    /// Target a database and act on it.
    /// </summary>
    public DatabaseEndpoint OpenDatabase(string DbName)
    {
        return new DatabaseEndpoint()
        {
            ApiClient = this,
            DbName = DbName,
        };
    }

    public BackupEndpoint OpenBackup(string BakFile)
    {
        return new BackupEndpoint()
        {
            ApiClient = this,
            BakFile = BakFile
        };
    }

    public BackupSetEndpoint OpenBackupSet(BackupSet Input)
    {
        // The backup set is identified by its file together with its index within that file.
        return OpenBackupSet(Input.BakFile, Input.BakIndex);
    }

    public BackupSetEndpoint OpenBackupSet(string BakFile, long BakIndex)
    {
        return new BackupSetEndpoint()
        {
            ApiClient = this,
            BakFile = BakFile,
            BakIndex = BakIndex
        };
    }

    public SqlServerHelper()
    {
        // Passes this helper so the endpoint can use its connection string.
        Databases = new DatabasesEndpoint() { ApiClient = this };
    }

    /// <summary>
    /// Gets information about all the tables and views in the current database. Only shows data the current login has access to.
    /// </summary>
    public IAsyncEnumerable<Table> ListTablesAsync([EnumeratorCancellation] CancellationToken Token = default)
    {
        // INFORMATION_SCHEMA lists only objects the login has rights to, so the results can be
        // fewer than the database holds.
        return ConnectionString.ListAsync(Table.Parser, Sql: """
                select * from INFORMATION_SCHEMA.TABLES
            """, Token: Token);
    }

    /// <summary>
    /// Gets information about all table and view columns in the current database. Only shows data the current login has access to.
    /// </summary>
    public IAsyncEnumerable<Column> ListColumnsAsync([EnumeratorCancellation] CancellationToken Token = default)
    {
        return ConnectionString.ListAsync(Column.Parser, Sql: """
                select * from INFORMATION_SCHEMA.COLUMNS
            """, Token: Token);
    }

    /// <inheritdoc/>
    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        // The connection string is shown in the debugger display.
        return base.GetDebuggerDisplayBuilder(Builder)
            .Data.Add(ConnectionString);
    }
}

/*
 * Builds T-SQL for one backup set, chosen by a .bak path and a position inside it, and runs it on
 * the owning client's connection string. ListFilesAsync tags each parsed file row with that path
 * and position. RestoreAsync builds one script in order: master, optional single-user switch,
 * RESTORE with its options, then multi-user.
 */
using System.Collections.Generic;
using System.Runtime.CompilerServices;
using System.Text;

namespace Microsoft.Data.SqlClient;

public class BackupSetEndpoint : Endpoint
{
    // Required when generating SQL.
    public required string BakFile { get; init; }

    // Required when generating SQL.
    public required long BakIndex { get; init; }

    /// <summary>
    /// Doubles single quotes for use inside an N'...' literal, so a'b.bak becomes a''b.bak; null
    /// becomes an empty string.
    /// </summary>
    private static string EscapeLiteral(string Value) => Value?.Replace("'", "''") ?? "";

    /// <summary>
    /// Doubles closing brackets for use inside [...], so a]b becomes a]]b.
    /// </summary>
    private static string EscapeIdentifier(string Value) => Value?.Replace("]", "]]") ?? "";

    /// <summary>
    /// Gets the files inside a backup set.
    /// </summary>
    public IAsyncEnumerable<BackupSetFile> ListFilesAsync([EnumeratorCancellation] CancellationToken Token = default)
    {
        string Sql = $"""

            RESTORE FILELISTONLY   
            FROM DISK = N'{EscapeLiteral(BakFile)}'
            WITH FILE = {BakIndex}
            ; 

            """;
        // Each row is parsed together with this set's path and position, so every returned file
        // records which backup set it came from.
        return ApiClient.ConnectionString.ListAsync(x => BackupSetFile.Parser(BakFile, BakIndex, x), Sql: Sql, Token: Token);
    }

    /// <summary>
    /// Restores the backup set to a target database.
    /// </summary>
    public Task RestoreAsync(string TargetDb, bool? Replace = null, IDictionary<string, string>? FilePathMappings = null, CancellationToken Token = default)
    {
        bool ReplaceActual = Replace ?? false;
        StringBuilder Builder = new StringBuilder();

        Builder.AppendLine($"""

            USE [master]

            """);

        // Only with Replace set: an existing target is forced to single-user with open
        // transactions rolled back, because RESTORE needs exclusive access. The sys.sysdatabases
        // check skips this when no such database exists.
        if (ReplaceActual)
        {
            Builder.AppendLine($"""

                IF EXISTS
                (
                    select * from sys.sysdatabases where Name = '{EscapeLiteral(TargetDb)}'
                )
                BEGIN
                        ALTER DATABASE [{EscapeIdentifier(TargetDb)}] SET SINGLE_USER WITH ROLLBACK IMMEDIATE
                END
                """);
        }

        Builder.AppendLine($"""

            RESTORE DATABASE [{EscapeIdentifier(TargetDb)}] 
            FROM DISK = N'{EscapeLiteral(BakFile)}'
            WITH 
                  FILE = {BakIndex}
                , NOUNLOAD
                , STATS = 5

            """);

        // Each option line starts with a comma to continue the WITH list above, so it must be
        // appended before the ALTER DATABASE line.
        if (ReplaceActual)
        {
            Builder.AppendLine($"""
                    , REPLACE
                """);
        }

        // Each mapping adds one MOVE option, placing that logical file at the given physical path.
        foreach ((string From, string To) in FilePathMappings.EmptyIfNull())
        {
            // Logical Name is the "From" value.
            string IndentLine = $"""
                    , MOVE N'{EscapeLiteral(From)}' TO N'{EscapeLiteral(To)}'
                """;

            Builder.AppendLine(IndentLine);
        }

        // Runs on every restore, with or without Replace.
        Builder.AppendLine($"""
            ALTER DATABASE [{EscapeIdentifier(TargetDb)}] SET MULTI_USER
            """);

        string Sql = Builder.ToString();
        return ApiClient.ConnectionString.NonQueryAsync(Sql: Sql, Token: Token);
    }
}

/*
 * Represents one folder row from the legacy database, carrying only the members it shares with
 * files. ListAsync queries the folder table and maps each row through Parser, and ToString wraps
 * the base members in the type name.
 */
using System.Diagnostics.CodeAnalysis;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal record FileSystemFolder : FileSystemEntry
{
    #region Parsing
    /// <summary>
    /// Reads the same base columns as the file parser. The folder table name and the parent-folder
    /// column share the Feature.File_System_File_Folder suffix.
    /// </summary>
    protected static new FileSystemFolder Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong($"{ID}"),
        Name = Context.TryParseString($"{Feature.Name}"),
        Description = Context.TryParseString($"{Feature.Description}"),
        MatterId = Context.TryParseLong($"{Feature.Matter_Id}").ZeroIsNull(),
        UserId = Context.TryParseLong($"{ID}_{Feature.User}"),
        ParentFolderId = Context.TryParseLong($"{ID}_{Feature.File_System_File_Folder}").ZeroIsNull(),
        Created_At = Context.TryParseDateTime($"{Temporal.Created_At}"),
    };


    public static new IAsyncEnumerable<FileSystemFolder> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string tableName = $"{ID}_{Feature.File_System_File_Folder}";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, $"SELECT * FROM {tableName}", Token);
    }
    #endregion Parsing

    #region Display
    public override string ToString()
    {
        StringBuilder sb = new();

        sb.Append($"{nameof(FileSystemFolder)} {{");

        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');

        return sb.ToString();
    }

    /// <summary>
    /// Adds no members of its own, so the printed text lists only what FileSystemEntry prints.
    /// Whether ToString adds a space before the closing brace depends on the base's result.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder) => base.PrintMembers(builder);
    #endregion Display
}

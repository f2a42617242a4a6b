/*
 * Reads rows of the File_Type table into records that hold a description and two extensions, one
 * from the DMS column and one from the APP column. Parser passes both extension columns through
 * Extension before storing them. ListAsync streams the parsed rows through the connection string's
 * ListAsync extension. The debugger display shows the description with both extensions appended.
 */
using System;

using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.IManage.Legacy;

/// <remarks>
/// Abbreviation: FT
/// </remarks>
internal record FileType : LegacyRecord<string>
{
    public required string Description { get; init; }
    public required string DmsExtension { get; init; }
    public required string AppExtension { get; init; }

    /// <summary>
    /// Removes every asterisk, trims the result, and adds a leading dot only if something is left,
    /// so " *DOC " becomes "DOC" and then ".DOC". A blank value stays without a dot, so a missing
    /// extension never turns into a lone ".".
    /// </summary>
    static string Extension(string Value)
    {
        string result = Value.ToStringSafe()
                             .Replace("*", string.Empty, StringComparison.InvariantCultureIgnoreCase)
                             .TrimSafe();
        if (result.IsNotBlank())
        {
            result = "." + result;
        }

        return result;
    }

    public override DisplayBuilder GetDebuggerDisplayBuilder(DisplayBuilder Builder)
    {
        return base.GetDebuggerDisplayBuilder(Builder)
                   .Data.Add(Description)
                   .Postfix.Add([DmsExtension, AppExtension]);
    }

    static FileType Parser(DataReaderParserContext Context)
    {
        return new()
        {
            Id = Context.TryParseString("FT_Id", true),
            Description = Context.TryParseString("FT_Description", true),
            DmsExtension = Extension(Context.TryParseString("FT_DMS_Extension", true)),
            AppExtension = Extension(Context.TryParseString("FT_APP_Extension", true))
        };
    }

    public static IAsyncEnumerable<FileType> ListAsync(string ConnectionString,
                                                       DatabaseConnectionType ConnectionType,
                                                       CancellationToken Token = default)
    {
        const string query = /*lang=sql*/ @"SELECT
          FT_Id,
          FT_Description,
          FT_DMS_Extension,
          FT_APP_Extension
        FROM File_Type";
        return ConnectionString.ListAsync(ConnectionType,
                                          Parser,
                                          query,
                                          Token: Token);
    }
}

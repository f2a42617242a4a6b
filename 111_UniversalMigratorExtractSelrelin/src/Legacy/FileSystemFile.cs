/*
 * Represents one stored file row from the legacy database and turns its escaped, zlib-compressed
 * content back into a file on disk. ListAsync hands Parser to LegacyParser, which builds one
 * record per row of the file table. GetContentAsync removes backslash escapes from Content with
 * StripSlashes, decompresses the result and writes it to a new TemporaryFile. ToString and
 * PrintMembers add this type's four content members after those printed by FileSystemEntry.
 */
using System.Collections.Immutable;
using System.Diagnostics.CodeAnalysis;
using System.Runtime.InteropServices;
using System.Text;
using System.Threading;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.Selrelin.Legacy;

internal record FileSystemFile : FileSystemEntry
{
    public required ImmutableArray<byte> Content { get; init; }

    public required string Content_Text { get; init; }

    public required long Content_Size { get; init; }

    public required string DocTypeId { get; init; }


    /// <summary>
    /// Writes the content to a <see cref="TemporaryFile"/>.
    /// </summary>
    public async Task<TemporaryFile> GetContentAsync()
    {
        // The temporary file is created before any work so the catch block can dispose it; on
        // success the caller owns it and must dispose it.
        TemporaryFile ret = TemporaryFile.Create();
        try
        {
            // Escapes are undone first because ZLibStream reads ary as the compressed data, and an
            // escaped byte left in place would change that data.
            byte[] ary = StripSlashes(Content);
            using var Compressed = new System.IO.Compression.ZLibStream(new MemoryStream(ary), System.IO.Compression.CompressionMode.Decompress);
            using var Decompressed = new MemoryStream();
            await Compressed.CopyToAsync(Decompressed);
            byte[] dec = Decompressed.ToArray();
            await File.WriteAllBytesAsync(ret.FullPath, dec);
            return ret;
        }
        catch
        {
            ret?.Dispose();
            throw;
        }
    }

    /// <summary>
    /// Undoes backslash escaping in one pass: a backslash is dropped and the byte after it goes
    /// through the switch, while any other byte is copied as is. For example, bytes 92 110 become a
    /// single byte 10, and 92 92 become one 92 because the default arm keeps the escaped byte. A
    /// backslash as the last byte sets ctrl and is then dropped with nothing added.
    /// </summary>
    private static byte[] StripSlashes(IReadOnlyCollection<byte> Input)
    {
        List<byte> ret = new(Input.Count);
        bool ctrl = false;
        const char dud = '\\';
        foreach (byte p in Input)
            if (ctrl)
            {
                ret.Add(p switch
                {
                    48 => 0,
                    116 => 9,
                    110 => 10,
                    118 => 11,
                    102 => 12,
                    114 => 13,
                    _ => p,
                });
                ctrl = false;
            }
            else if (p == dud)
            {
                ctrl = true;
            }
            else
            {
                ret.Add(p);
            }
        return ret.ToArray();
    }


    #region Parsing
    /// <summary>
    /// Builds one record from the current row by reading each column by name. MatterId and
    /// ParentFolderId go through ZeroIsNull, while UserId keeps whatever TryParseLong returns.
    /// </summary>
    private static FileSystemFile Parser(DataReaderParserContext Context) => new()
    {
        Id = Context.TryParseLong($"{ID}"),
        Name = Context.TryParseString($"{Feature.Name}"),
        Description = Context.TryParseString($"{Feature.Description}"),
        MatterId = Context.TryParseLong($"{Feature.Matter_Id}").ZeroIsNull(),
        UserId = Context.TryParseLong($"{ID}_{Feature.User}"),
        ParentFolderId = Context.TryParseLong($"{ID}_{Feature.File_System_File_Folder}").ZeroIsNull(),
        Created_At = Context.TryParseDateTime($"{Temporal.Created_At}"),

        Content = ImmutableCollectionsMarshal.AsImmutableArray(Context.TryParseBytes($"{Feature.Content}").ToArray()),
        Content_Text = Context.TryParseString($"{Feature.Content_Text}"),
        Content_Size = Context.TryParseLong($"{Feature.Content_Size}"),
        DocTypeId = Context.TryParseString($"{Feature.DocType_Id}"),
    };


    /// <summary>
    /// Hides the base ListAsync and reads every row of the table whose name joins ID and
    /// Feature.File_System_File with an underscore.
    /// </summary>
    public static new IAsyncEnumerable<FileSystemFile> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, CancellationToken Token = default)
    {
        string tableName = $"{ID}_{Feature.File_System_File}";

        return LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, $"SELECT * FROM {tableName}", Token);
    }
    #endregion Parsing

    #region Display
    public override string ToString()
    {
        StringBuilder sb = new();

        sb.Append($"{nameof(FileSystemFile)} {{");

        if (PrintMembers(sb))
            sb.Append(' ');
        sb.Append('}');

        return sb.ToString();
    }

    /// <summary>
    /// Writes a comma separator only when the base wrote something. It always returns true, so
    /// ToString adds the space before the closing brace.
    /// </summary>
    protected override bool PrintMembers(StringBuilder builder)
    {
        if (base.PrintMembers(builder))
            builder.Append(", ");

        builder.Append($"{nameof(Content)} = {Content}");
        builder.Append($", {nameof(Content_Text)} = {Content_Text}");
        builder.Append($", {nameof(Content_Size)} = {Content_Size}");
        builder.Append($", {nameof(DocTypeId)} = {DocTypeId}");

        return true;
    }
    #endregion Display
}

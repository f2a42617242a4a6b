/*
 * Loads the stored content of one file version by key. Each row supplies two byte columns, and the
 * second is treated as a zip archive whose first entry is read. The decompressed bytes are used
 * when available; otherwise the first column's raw bytes are used.
 */
using System.Collections.Immutable;
using System.IO.Compression;
using System.Runtime.InteropServices;
using StringResources;
using UniversalMigrator.Storage;
using UniversalMigrator.Storage.Legacy;

namespace UniversalMigrator.Extract.DocumentLocator.Legacy;

internal record LegacyFileSystemObjectVersionContent : LegacyRecord<long>
{
    private readonly ImmutableArray<byte> _Content = [];

    public ImmutableArray<byte> Content { get => _Content; init => _Content = value; }

    /// <summary>
    /// Any failure while opening or reading the archive is swallowed, giving null, and an archive
    /// with no entries also yields null.
    /// </summary>
    private static byte[] Decompress(byte[] Value)
    {
        byte[]? Output = null;
        try
        {
            using MemoryStream Stream = Value.ToMemoryStream();
            using ZipArchive Archive = new(Stream);
            using Stream? Entry = Archive.Entries.FirstOrDefault()?.Open();
            Output = Entry?.ReadAllBytes();
        }
        catch (Exception Exception)
        {
            Exception.Ignore();
        }
        return Output;
    }

    private static LegacyFileSystemObjectVersionContent Parser(DataReaderParserContext Context)
    {
        byte[]? Compressed = Context.TryParseBytes(StringTable.GetString43());
        byte[]? Uncompressed = Decompress(Context.TryParseBytes(StringTable.GetString44()));

        return new()
        {
            Id = Context.TryParseLong(StringTable.GetString26()),

            Content = ImmutableCollectionsMarshal.AsImmutableArray((Uncompressed ?? Compressed).ToArray())
        };
    }

    public static async Task<LegacyFileSystemObjectVersionContent?> ListAsync(string ConnectionString, DatabaseConnectionType ConnectionType, long UKey, CancellationToken Token = default)
    {
        string SafeMatter = $"{StringTable.GetString49()}{UKey}{StringTable.GetString50()}";

        // Only the first matching row is used, and null is returned when the query finds none.
        return (await LegacyParser.ListAsync(ConnectionString, ConnectionType, Parser, SafeMatter, Token).ToListAsync().DefaultAwait()).FirstOrDefault();
    }
}

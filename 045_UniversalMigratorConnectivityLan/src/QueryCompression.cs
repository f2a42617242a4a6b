/*
 * Turns query text into compact Base64 strings and back. Compress trims the text, encodes it as
 * UTF-8, deflates it and Base64-encodes the result, and Decompress reverses those steps.
 */
using System;
using System.Buffers;
using System.Collections.Immutable;
using System.IO;
using System.IO.Compression;
using System.Linq;
using System.Net.Http;
using System.Text;
using System.Text.Json;
using System.Text.Json.Serialization;
using System.Text.Json.Serialization.Metadata;

namespace UniversalMigrator.Connectivity.LandeDex;

public static class QueryCompression
{
    public static string Decompress(string Input)
    {
        using var Stream = new MemoryStream(Convert.FromBase64String(Input));
        using var Zipped = new DeflateStream(Stream, CompressionMode.Decompress);
        var       Rented = Zipped.ReadAllBytes();

        return Encoding.UTF8.GetString(Rented);
    }

    public static string Compress(string Input)
    {
        // Trimming is lost on the way back: Compress("  x ") then Decompress gives "x".
        Input = Input.Trim();
        var Rented = Encoding.UTF8.GetBytes(Input);

        using var Stream = new MemoryStream();
        using var Zipped = new DeflateStream(Stream, CompressionLevel.Fastest);
        Zipped.Write(Rented);
        // Disposing the stream writes the last deflate block into Stream, and ToArray must run
        // after it or the output is cut short.
        Zipped.Dispose();

        var Bytes = Stream.ToArray();
        return Convert.ToBase64String(Bytes);
    }
}

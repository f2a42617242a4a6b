/*
 * Extension methods that turn any stream saver into file and stream output. An options-taking
 * saver is first bound to its options through ConfiguredSaver. The resulting plain saver then
 * writes either to a newly created file or to a rewound in-memory stream.
 */
using System.IO;
using System;

namespace Framework.Documents.Formats;

public static class ISaverExtensions
{
    /// <summary>
    /// Returns a saver whose plain ToStream calls carry the given options; null means the saver's
    /// default settings.
    /// </summary>
    public static IStreamSaver<TInput> Configure<TInput, TOptions>(this IStreamSaver<TInput, TOptions> This, Action<TOptions>? Options)
    {
        return new ConfiguredSaver<TInput, TOptions>(This, Options);
    }

    public static void ToFileName<TInput, TOptions>(this IStreamSaver<TInput, TOptions> This, TInput Input, string FileName, Action<TOptions>? Options = null)
    {
        This.Configure(Options).ToFileName(Input, FileName);
    }

    public static Stream ToStream<TInput, TOptions>(this IStreamSaver<TInput, TOptions> This, TInput Input, Action<TOptions>? Options = null)
    {
        return This.Configure(Options).ToStream(Input);
    }

    /// <summary>
    /// File.Create replaces any existing file, and the using block closes the file even if the
    /// saver throws.
    /// </summary>
    public static void ToFileName<TInput>(this IStreamSaver<TInput> This, TInput Input, string FileName)
    {
        using (FileStream fs = File.Create(FileName))
        {
            This.ToStream(Input, fs);
        }
    }

    public static Stream ToStream<TInput>(this IStreamSaver<TInput> This, TInput Input)
    {
        var ms = new MemoryStream();
        This.ToStream(Input, ms);
        // The stream is rewound so callers read from the start; the caller owns the returned
        // stream and must dispose it.
        ms.Position = 0;
        return ms;
    }
}

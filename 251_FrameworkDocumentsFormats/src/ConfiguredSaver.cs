using System.IO;
using System;

namespace Framework.Documents.Formats;

/// <summary>
/// A saver with its options callback bound, usable through the option-free interface; each save
/// hands the callback on to the saver it wraps.
/// </summary>
public class ConfiguredSaver<TInput, TOptions> : IStreamSaver<TInput>
{
    readonly IStreamSaver<TInput, TOptions> Saver;
    readonly Action<TOptions>? Options;

    public ConfiguredSaver(IStreamSaver<TInput, TOptions> Saver, Action<TOptions>? Options)
    {
        this.Saver = Saver;
        this.Options = Options;
    }

    public void ToStream(TInput Input, Stream Output)
    {
        Saver.ToStream(Input, Output, Options);
    }
}

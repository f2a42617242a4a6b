/*
 * Contracts for writing a value to a stream, with an overload that also takes a callback over an
 * options type.
 */
using System;
using System.IO;

namespace Framework.Documents.Formats {
    public interface
    IStreamSaver<TInput> {
        void ToStream(TInput Input, Stream Output);
    }
    public interface
    IStreamSaver<TInput, TOptions> : IStreamSaver<TInput> {
        void ToStream(TInput Input, Stream Output, Action<TOptions> Options);
    }
}

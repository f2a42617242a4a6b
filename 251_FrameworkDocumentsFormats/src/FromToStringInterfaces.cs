/*
 * Contracts for turning a value into a string, with an overload that also takes a callback over
 * TOptions.
 */
using System;

namespace Framework.Documents.Formats {
    public interface
    IStringSaver<TInput> {
        string ToString(TInput Input);
    }
    public interface
    IStringSaver<TInput, TOptions> : IStringSaver<TInput> {
        string ToString(TInput Input, Action<TOptions> Options);
    }
}

/*
 * Base for parsers that turn argument strings into a typed result; both interface Parse methods
 * forward to the one abstract Parse a subclass supplies.
 */
using Framework.Extensions;

namespace Framework.CommandLine;

public abstract class ArgumentSetParser<TResult> : DisplayClass, IArgumentSetParser, IArgumentSetParser<TResult>
    where TResult : ArgumentSetResult
{
    ArgumentSetResult IArgumentSetParser.Parse(IEnumerable<string> Input)
        => Parse(Input);

    TResult IArgumentSetParser<TResult>.Parse(IEnumerable<string> Input)
        => Parse(Input);

    public abstract TResult Parse(IEnumerable<string> Input);
}
